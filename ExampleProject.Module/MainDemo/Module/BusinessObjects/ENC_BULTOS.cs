/*
 * Maps a small lookup table keyed by a one-character code with a 20-character text, and lists the
 * ENC_ENCOMIENDA rows that point at each entry through their TIPO reference.
 */
using DevExpress.ExpressApp.SystemModule;
using DevExpress.Persistent.Base.General;
using DevExpress.Xpo;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.DC;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.Validation;

namespace MainDemo.Module.BusinessObjects
{
    public class ENC_BULTOS : XPLiteObject
    {
        string fID_BULTO;
        string fBULTO;
        public ENC_BULTOS (Session session) : base(session) { }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
        /// <summary>
        /// The key is a one-character string set by the caller, not generated, so it must be set
        /// and unique before saving. ENC_ENCOMIENDA.TIPO declares the same width for its
        /// foreign-key column.
        /// </summary>
        [Key]
        [Size(1)]
        public string ID_BULTO
        {
            get
            {
                return fID_BULTO;
            }
            set 
            {
                SetPropertyValue("ID_BULTO", ref fID_BULTO, value);
            }
        }
        [Size(20)]
        public string BULTO
        {
            get { return fBULTO; }
            set { SetPropertyValue("BULTO", ref fBULTO, value); }
        }
        [Association("ENC_ENCOMIENDAReferencesENC_BULTOS")]
        public XPCollection<ENC_ENCOMIENDA> ENC_ENCOMIENDAs
        {
            get { return GetCollection<ENC_ENCOMIENDA>("ENC_ENCOMIENDAs"); }
        }
    }
}

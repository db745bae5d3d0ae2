/*
 * Maps one row per ID_COMUNA key. Each row holds three identifier/name pairs, zone and route
 * codes, a surcharge value and two flags, and exposes two separate collections of ENC_ORDEN rows
 * that refer to it. Every setter goes through SetPropertyValue, so the Session records each change
 * and writes it on the next commit. XPLiteObject adds no optimistic-lock or deferred-deletion
 * columns, so the table holds only the columns declared here.
 */
using DevExpress.ExpressApp.SystemModule;
using DevExpress.Persistent.Base.General;
using DevExpress.Xpo;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.DC;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using MainDemo.Module.BusinessObjects.Prueba;

namespace MainDemo.Module.BusinessObjects
{
    public class ENC_DIR : XPLiteObject
    {
        string fID_COMUNA;
        string fCOMUNA;
        string fID_CUIDAD;
        string fCUIDAD;
        string fID_REGION;
        string fREGION;
        int fCOD_ZONA;
        int fCOD_RUTA;
        double fRECARGO;
        bool fANALISIS;
        bool fCOBERTURA;
        public ENC_DIR (Session session) : base(session) { }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
        /// <summary>
        /// The key is a caller-assigned string of at most 10 characters. Nothing here generates it,
        /// so a new row needs ID_COMUNA set, and unique, before it is committed.
        /// </summary>
        [Key]
        [Size(10)]
        public string ID_COMUNA
        {
            get
            {
                return fID_COMUNA;
            }
            set 
            {
                SetPropertyValue("ID_COMUNA", ref fID_COMUNA, value);
            }
        }
        /// <summary>
        /// Strings with no Size attribute, such as COMUNA, CUIDAD and REGION, get the persistence
        /// layer's default string column length.
        /// </summary>
        public string COMUNA
        {
            get { return fCOMUNA; }
            set { SetPropertyValue("COMUNA", ref fCOMUNA, value); }
        }
        [Size(10)]
        public string ID_CUIDAD
        {
            get { return fID_CUIDAD; }
            set { SetPropertyValue("ID_CUIDAD", ref fID_CUIDAD, value); }
        }
        public string CUIDAD
        {
            get { return fCUIDAD; }
            set { SetPropertyValue("CUIDAD", ref fCUIDAD, value); }
        }
        [Size(10)]
        public string ID_REGION
        {
            get { return fID_REGION; }
            set { SetPropertyValue("ID_REGION", ref fID_REGION, value); }
        }
        public string REGION
        {
            get { return fREGION; }
            set { SetPropertyValue("REGION", ref fREGION, value); }
        }
        /// <summary>
        /// These named indexes are not unique, so many rows may share a zone or route code. Lookups
        /// can still filter on those codes without a full scan.
        /// </summary>
        [Indexed(Name = "iCOD_ZONA_ENC_DIR")]
        public int COD_ZONA
        {
            get { return fCOD_ZONA; }
            set { SetPropertyValue("COD_ZONA", ref fCOD_ZONA, value); }
        }
        [Indexed(Name = "iCOD_RUTA_ENC_DIR")]
        public int COD_RUTA
        {
            get { return fCOD_RUTA; }
            set { SetPropertyValue("COD_RUTA", ref fCOD_RUTA, value); }
        }
        public double RECARGO
        {
            get { return fRECARGO; }
            set { SetPropertyValue("RECARGO", ref fRECARGO, value); }
        }
        public bool ANALISIS
        {
            get { return fANALISIS; }
            set { SetPropertyValue("ANALISIS", ref fANALISIS, value); }
        }
        public bool COBERTURA
        {
            get { return fCOBERTURA; }
            set { SetPropertyValue("COBERTURA", ref fCOBERTURA, value); }
        }
        /// <summary>
        /// Two distinct associations to ENC_ORDEN let an order point at two different ENC_DIR rows.
        /// Each collection is filled from the ENC_ORDEN member that carries the same association
        /// name, so the names must stay identical on both ends.
        /// </summary>
        [Association("ENC_ORDENReferencesENC_DIR")]
        public XPCollection<ENC_ORDEN> ENC_ORDENs
        {
            get { return GetCollection<ENC_ORDEN>("ENC_ORDENs"); }
        }
        [Association("ENC_ORDENReferencesENC_DIR1")]
        public XPCollection<ENC_ORDEN> ENC_ORDENs1
        {
            get { return GetCollection<ENC_ORDEN>("ENC_ORDENs1"); }
        }
    }
}

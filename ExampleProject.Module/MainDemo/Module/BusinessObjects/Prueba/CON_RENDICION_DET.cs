/*
 * Maps one record with an integer amount, a comment, a photo, a document type and number, and
 * references to a dbo_aconpc row, a dbo_CCosto row and a PermissionPolicyUser. A new object is
 * stamped with the current time, the state RENDIR and the logged-on user when it is constructed.
 * Rows loaded from the database keep their stored values. Both foreign-key widths match the keys
 * of the classes they point at.
 */
using DevExpress.ExpressApp.SystemModule;
using DevExpress.Persistent.Base.General;
using DevExpress.Xpo;
using System;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.DC;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.Validation;
using DevExpress.Persistent.BaseImpl.PermissionPolicy;

namespace MainDemo.Module.BusinessObjects.Prueba
{
    public class CON_RENDICION_DET : XPLiteObject
    {
        int fID_CON_RENDICION;
        byte[] fPhoto;
        PermissionPolicyUser fCOS_USUARIO;
        DateTime fFECHA;
        dbo_aconpc fCOD_CCTBLE;
        int fMONTO;
        string fCOMENTARIO;
        int fCOD_CONTA;
        dbo_CCosto fCOD_CCOSTO;
        string fCOD_OT;
        string fESTADO;
        Tipo_Doc fTIPODOC;
        int fNUMDOC;
        public CON_RENDICION_DET (Session session) : base(session) { }
        /// <summary>
        /// AfterConstruction runs only for objects created in code, not for ones read from the
        /// database, so these defaults never overwrite saved values. The user is found by matching
        /// Oid to SecuritySystem.CurrentUserId in this object's own Session, so the reference
        /// belongs to the same Session as the record.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            FECHA = DateTime.Now;
            ESTADO = "RENDIR";
            COS_USUARIO = Session.FindObject<PermissionPolicyUser>(CriteriaOperator.Parse("Oid = ?", SecuritySystem.CurrentUserId));
        }
        [Key(true)]
        public int ID_CON_RENDICION
        {
            get
            {
                return fID_CON_RENDICION;
            }
            set 
            {
                SetPropertyValue("ID_CON_RENDICION", ref fID_CON_RENDICION, value);
            }
        }
        /// <summary>
        /// An unlimited size maps to an unlimited binary column so full-size photos are not truncated.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        [ImageEditor]
        [MemberDesignTimeVisibility(true)]
        public byte[] Photo
        {
            get { return fPhoto; }
            set { SetPropertyValue("Photo", ref fPhoto, value); }
        }
        /// <summary>
        /// The index is not unique, so one user can own many records. The fixed name becomes the
        /// name of the database index.
        /// </summary>
        [Indexed(Name = "CON_RENDICION_Relacion_User")]
        public PermissionPolicyUser COS_USUARIO
        {
            get { return fCOS_USUARIO; }
            set { SetPropertyValue("COS_USUARIO", ref fCOS_USUARIO, value); }
        }
        public DateTime FECHA
        {
            get { return fFECHA; }
            set { SetPropertyValue("FECHA", ref fFECHA, value); }
        }
        /// <summary>
        /// Size(13) makes the foreign-key column match the 13-character dbo_aconpc.CODIGO key. The
        /// association name must match the one on dbo_aconpc.CON_RENDICION_DETs.
        /// </summary>
        [Size(13), Association("CON_RENDICION_DETReferencesdbo_aconpc")]
        public dbo_aconpc COD_CCTBLE
        {
            get { return fCOD_CCTBLE; }
            set { SetPropertyValue("COD_CCTBLE", ref fCOD_CCTBLE, value); }
        }
        /// <summary>
        /// MONTO is an int, so only whole amounts can be stored.
        /// </summary>
        public int MONTO
        {
            get { return fMONTO; }
            set { SetPropertyValue("MONTO", ref fMONTO, value); }
        }
        [Size(255)]
        public string COMENTARIO
        {
            get { return fCOMENTARIO; }
            set { SetPropertyValue("COMENTARIO", ref fCOMENTARIO, value); }
        }
        public int COD_CONTA
        {
            get { return fCOD_CONTA; }
            set { SetPropertyValue("COD_CONTA", ref fCOD_CONTA, value); }
        }
        /// <summary>
        /// Size(15) matches the 15-character dbo_CCosto.CODIGO key. The association pairs with
        /// dbo_CCosto.CON_RENDICION_DETs.
        /// </summary>
        [Size(15), Association("CON_RENDICION_DETReferencesdbo_CCosto")]
        public dbo_CCosto COD_CCOSTO
        {
            get { return fCOD_CCOSTO; }
            set { SetPropertyValue("COD_CCOSTO", ref fCOD_CCOSTO, value); }
        }
        [Size(255)]
        public string COD_OT
        {
            get { return fCOD_OT; }
            set { SetPropertyValue("COD_OT", ref fCOD_OT, value); }
        }
        [Size(255)]
        public string ESTADO
        {
            get { return fESTADO; }
            set { SetPropertyValue("ESTADO", ref fESTADO, value); }
        }
        public Tipo_Doc TIPODOC
        {
            get { return fTIPODOC; }
            set { SetPropertyValue("TIPODOC", ref fTIPODOC, value); }
        }
        public int NUMDOC
        {
            get { return fNUMDOC; }
            set { SetPropertyValue("NUMDOC", ref fNUMDOC, value); }
        }
        /// <summary>
        /// The enum is stored by its numeric value, so Vale is written as 3. Changing any number
        /// would change how existing rows are read back.
        /// </summary>
        public enum Tipo_Doc
        {
            Factura = 0, Boleta = 1, Vale = 3
        }
    }
}

/*
 * Maps a row keyed by a 15-character CODIGO with descriptive texts, two integers and the
 * one-character Vigente column. It exposes the VEN_RUTA_ENC and CON_RENDICION_DET rows that refer
 * to it. The members are plain strings and numbers with only change tracking: there is no
 * validation and nothing is computed.
 */
using DevExpress.ExpressApp.SystemModule;
using DevExpress.Persistent.Base.General;
using DevExpress.Xpo;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.DC;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.Validation;

namespace MainDemo.Module.BusinessObjects.Prueba
{
    public class dbo_CCosto : XPLiteObject
    {
        string fCODIGO;
        string fDESCRIPCION;
        string fEMPRESA;
        string fVigente;
        string fCC_Estado;
        string fCCPadre;
        string fCCNombre;
        int fNivel;
        int fOrden;
        string fResponsable;
        string fDivision;
        string fTipo_Venta;
        string fCategoria;
        public dbo_CCosto (Session session) : base(session) { }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
        /// <summary>
        /// CODIGO is assigned by the caller and must be unique. Its 15-character width is repeated
        /// on CON_RENDICION_DET.COD_CCOSTO so the foreign key fits.
        /// </summary>
        [Key]
        [Size(15)]
        public string CODIGO
        {
            get
            {
                return fCODIGO;
            }
            set 
            {
                SetPropertyValue("CODIGO", ref fCODIGO, value);
            }
        }
        [Size(40)]
        public string DESCRIPCION
        {
            get { return fDESCRIPCION; }
            set { SetPropertyValue("DESCRIPCION", ref fDESCRIPCION, value); }
        }
        [Size(15)]
        public string EMPRESA
        {
            get { return fEMPRESA; }
            set { SetPropertyValue("EMPRESA", ref fEMPRESA, value); }
        }
        /// <summary>
        /// ColumnDbDefaultValue sets the database column's default when the schema is created. On a
        /// new object in memory Vigente still starts as null, because AfterConstruction sets
        /// nothing.
        /// </summary>
        [Size(1), ColumnDbDefaultValue("('S')")]
        public string Vigente
        {
            get { return fVigente; }
            set { SetPropertyValue("Vigente", ref fVigente, value); }
        }
        [Size(50)]
        public string CC_Estado
        {
            get { return fCC_Estado; }
            set { SetPropertyValue("CC_Estado", ref fCC_Estado, value); }
        }
        /// <summary>
        /// CCPadre is a plain 50-character string, not a reference, so no association or foreign
        /// key ties it to another dbo_CCosto row.
        /// </summary>
        [Size(50)]
        public string CCPadre
        {
            get { return fCCPadre; }
            set { SetPropertyValue("CCPadre", ref fCCPadre, value); }
        }
        [Size(50)]
        public string CCNombre
        {
            get { return fCCNombre; }
            set { SetPropertyValue("CCNombre", ref fCCNombre, value); }
        }
        /// <summary>
        /// Nivel and Orden are non-nullable ints, so rows saved without them store 0.
        /// </summary>
        public int Nivel
        {
            get { return fNivel; }
            set { SetPropertyValue("Nivel", ref fNivel, value); }
        }
        public int Orden
        {
            get { return fOrden; }
            set { SetPropertyValue("Orden", ref fOrden, value); }
        }
        [Size(255)]
        public string Responsable
        {
            get { return fResponsable; }
            set { SetPropertyValue("Responsable", ref fResponsable, value); }
        }
        [Size(255)]
        public string Division
        {
            get { return fDivision; }
            set { SetPropertyValue("Division", ref fDivision, value); }
        }
        [Size(255)]
        public string Tipo_Venta
        {
            get { return fTipo_Venta; }
            set { SetPropertyValue("Tipo_Venta", ref fTipo_Venta, value); }
        }
        [Size(255)]
        public string Categoria
        {
            get { return fCategoria; }
            set { SetPropertyValue("Categoria", ref fCategoria, value); }
        }
        /// <summary>
        /// Each collection is filled from the reference with the same association name on the other
        /// class, so renaming either side breaks the pairing.
        /// </summary>
        [Association("VEN_RUTA_ENCReferencesdbo_CCosto")]
        public XPCollection<VEN_RUTA_ENC> VEN_RUTA_ENCs
        {
            get { return GetCollection<VEN_RUTA_ENC>("VEN_RUTA_ENCs"); }
        }
        [Association("CON_RENDICION_DETReferencesdbo_CCosto")]
        public XPCollection<CON_RENDICION_DET> CON_RENDICION_DETs
        {
            get { return GetCollection<CON_RENDICION_DET>("CON_RENDICION_DETs"); }
        }
    }
}

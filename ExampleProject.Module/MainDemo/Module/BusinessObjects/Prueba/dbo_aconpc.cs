/*
 * Maps a row keyed by a 13-character CODIGO with an integer level, a 40-character text, a run of
 * one-character flag columns and a few longer texts. It lists the CON_RENDICION_DET records that
 * point at it through COD_CCTBLE. The class adds no defaults or logic beyond change tracking, so
 * every field starts as null or 0 on a new object.
 */
using DevExpress.ExpressApp.SystemModule;
using DevExpress.Persistent.Base.General;
using DevExpress.Xpo;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.DC;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.Validation;
using DevExpress.Persistent.BaseImpl.PermissionPolicy;
using DevExpress.ExpressApp.ConditionalAppearance;
using DevExpress.ExpressApp.Model;

namespace MainDemo.Module.BusinessObjects.Prueba
{
    public class dbo_aconpc : XPLiteObject
    {
        string fCODIGO;
        int fNIVEL;
        string fGLOSA;
        string fSISTEMA;
        string fRUT;
        string fDOCTO;
        string fVCMTO;
        string fBANCO;
        string fCTACTE;
        string fCCOSTO;
        string fANALISIS;
        string fITEMG;
        string fINGRESO;
        string fEGRESO;
        string fTRASPASO;
        string fClasificado;
        string fObra;
        string fCompra;
        string fVenta;
        string fEMPRESA;
        string fflujo_caja;
        public dbo_aconpc (Session session) : base(session) { }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
        /// <summary>
        /// The key is assigned by the caller, not generated. 13 characters is also the width
        /// declared on CON_RENDICION_DET.COD_CCTBLE, so both must change together if the code
        /// length changes.
        /// </summary>
        [Key]
        [Size(13)]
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
        /// <summary>
        /// NIVEL is a non-nullable int, so a row saved without it stores 0.
        /// </summary>
        public int NIVEL
        {
            get { return fNIVEL; }
            set { SetPropertyValue("NIVEL", ref fNIVEL, value); }
        }
        [Size(40)]
        public string GLOSA
        {
            get { return fGLOSA; }
            set { SetPropertyValue("GLOSA", ref fGLOSA, value); }
        }
        [Size(3)]
        public string SISTEMA
        {
            get { return fSISTEMA; }
            set { SetPropertyValue("SISTEMA", ref fSISTEMA, value); }
        }
        /// <summary>
        /// The one-character columns, RUT through TRASPASO plus Obra, each hold a single character.
        /// Size only sets the column width: the class itself does not reject a longer string and
        /// leaves that to the database.
        /// </summary>
        [Size(1)]
        public string RUT
        {
            get { return fRUT; }
            set { SetPropertyValue("RUT", ref fRUT, value); }
        }
        [Size(1)]
        public string DOCTO
        {
            get { return fDOCTO; }
            set { SetPropertyValue("DOCTO", ref fDOCTO, value); }
        }
        [Size(1)]
        public string VCMTO
        {
            get { return fVCMTO; }
            set { SetPropertyValue("VCMTO", ref fVCMTO, value); }
        }
        [Size(1)]
        public string BANCO
        {
            get { return fBANCO; }
            set { SetPropertyValue("BANCO", ref fBANCO, value); }
        }
        [Size(1)]
        public string CTACTE
        {
            get { return fCTACTE; }
            set { SetPropertyValue("CTACTE", ref fCTACTE, value); }
        }
        [Size(1)]
        public string CCOSTO
        {
            get { return fCCOSTO; }
            set { SetPropertyValue("CCOSTO", ref fCCOSTO, value); }
        }
        [Size(1)]
        public string ANALISIS
        {
            get { return fANALISIS; }
            set { SetPropertyValue("ANALISIS", ref fANALISIS, value); }
        }
        [Size(1)]
        public string ITEMG
        {
            get { return fITEMG; }
            set { SetPropertyValue("ITEMG", ref fITEMG, value); }
        }
        [Size(1)]
        public string INGRESO
        {
            get { return fINGRESO; }
            set { SetPropertyValue("INGRESO", ref fINGRESO, value); }
        }
        [Size(1)]
        public string EGRESO
        {
            get { return fEGRESO; }
            set { SetPropertyValue("EGRESO", ref fEGRESO, value); }
        }
        [Size(1)]
        public string TRASPASO
        {
            get { return fTRASPASO; }
            set { SetPropertyValue("TRASPASO", ref fTRASPASO, value); }
        }
        /// <summary>
        /// Clasificado is the only two-character column, so a value such as 'AB' fits and a
        /// three-character value exceeds the declared width.
        /// </summary>
        [Size(2)]
        public string Clasificado
        {
            get { return fClasificado; }
            set { SetPropertyValue("Clasificado", ref fClasificado, value); }
        }
        [Size(1)]
        public string Obra
        {
            get { return fObra; }
            set { SetPropertyValue("Obra", ref fObra, value); }
        }
        /// <summary>
        /// Compra, Venta and flujo_caja use 255-character columns, wider than the default string
        /// length.
        /// </summary>
        [Size(255)]
        public string Compra
        {
            get { return fCompra; }
            set { SetPropertyValue("Compra", ref fCompra, value); }
        }
        [Size(255)]
        public string Venta
        {
            get { return fVenta; }
            set { SetPropertyValue("Venta", ref fVenta, value); }
        }
        /// <summary>
        /// EMPRESA has the same 15-character width as dbo_CCosto.EMPRESA.
        /// </summary>
        [Size(15)]
        public string EMPRESA
        {
            get { return fEMPRESA; }
            set { SetPropertyValue("EMPRESA", ref fEMPRESA, value); }
        }
        [Size(255)]
        public string flujo_caja
        {
            get { return fflujo_caja; }
            set { SetPropertyValue("flujo_caja", ref fflujo_caja, value); }
        }
        /// <summary>
        /// The collection is the many side of the association declared on
        /// CON_RENDICION_DET.COD_CCTBLE. GetCollection loads it on first access, and adding an item
        /// here sets that item's COD_CCTBLE to this row.
        /// </summary>
        [Association("CON_RENDICION_DETReferencesdbo_aconpc")]
        public XPCollection<CON_RENDICION_DET> CON_RENDICION_DETs
        {
            get { return GetCollection<CON_RENDICION_DET>("CON_RENDICION_DETs"); }
        }
    }
}

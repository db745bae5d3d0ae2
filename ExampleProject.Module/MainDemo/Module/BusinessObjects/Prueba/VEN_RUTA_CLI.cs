/*
 * Persists one VEN_RUTA_CLI row under a VEN_RUTA_ENC, with text and numeric fields plus three
 * child collections: VEN_RUTA_CLI_ING entries, VEN_RUTA_VTA sales and VEN_RUTA_DEL rows. VENDIDO
 * is not kept as typed. Each read outside loading or saving re-sums the NETO of the related sales,
 * and a change to VENDIDO raised through OnChanged recomputes TOTALVENDIDO from it. The FacturaERP
 * action sets FACTURADA and VISITADO. After that, the Appearance rules lock the payment fields and
 * hide the child collections in the detail view.
 */
using System;
using DevExpress.Xpo;
using DevExpress.ExpressApp;
using DevExpress.Xpo.DB;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Persistent.Validation;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.BaseImpl.PermissionPolicy;
using DevExpress.ExpressApp.ConditionalAppearance;

namespace MainDemo.Module.BusinessObjects.Prueba
{
    [VisibleInReports] // This class is available in any report.
    public class VEN_RUTA_CLI : XPLiteObject
    {
        private int fID_VEN_RUTA_CLI;
        private string fRUT;
        private string fEMPRESA;
        private string fDIRECCION;
        private string fCOMUNA;
        private string fCUIDAD;
        private string fNRUTA;
        private string fOBSERVACIONES;
        private bool fVISITADO;
        private int fCREDITO;
        private int fSALDO;
        /// <summary>
        /// Cached sum of the related sales. Reset sets it to zero on load, and UpdateVentaTotal
        /// refills it.
        /// </summary>
        private decimal fVENDIDO;
        /// <summary>
        /// Changed only by OnChanged for VENDIDO or by a direct set. Reading VENDIDO alone does not
        /// refresh it.
        /// </summary>
        private int fTOTALVENDIDO;
        private int fRECAUDADO;
        private string fLISTA_PRE;
        private string fGIRO;
        private DateTime fFECHA_FACT;
        private DateTime fVENCM_FACT;
        private int fNUMDOC_FACT;
        private bool fFACTURADA;
        private M_Pago fMEDIOPAGO;
        private Frm_Pago fFORMAPAGO;
        private bool fTCFPAGO;
        private VEN_RUTA_ENC fCOD_RUTA_ENC;

        public VEN_RUTA_CLI(Session session)
            : base(session)
        { }

        /// <summary>
        /// Reset runs before the base load handling finishes and clears the cached VENDIDO. The
        /// value read from storage is therefore dropped, and the next read of VENDIDO outside
        /// loading rebuilds it from the sales.
        /// </summary>
        protected override void OnLoaded()
        {
           
            Reset();

            base.OnLoaded();
        }

        private void Reset()
        {
            fVENDIDO = new decimal();
        }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }

        /// <summary>
        /// Every property change passes through here after the base handling. For VENDIDO,
        /// TOTALVENDIDO becomes VENDIDO rounded to a whole number, multiplied by 1.19 and rounded
        /// again, so 1000 gives 1190. VENDIDO is read through its getter. Outside loading or
        /// saving, the figure used is therefore a fresh sum of the sales, which can differ from a
        /// value just assigned.
        /// </summary>
        protected override void OnChanged(string propertyName, object oldValue, object newValue)
        {
            base.OnChanged(propertyName, oldValue, newValue);
            if (propertyName == "VENDIDO")
            {
                TOTALVENDIDO = Convert.ToInt32(Math.Round(Convert.ToInt32(VENDIDO) * 1.19));
            }
        
        }

        /// <summary>
        /// Rebuilds fVENDIDO as the sum of NETO over VEN_RUTA_VTAs, or 0 when the collection is
        /// empty. Only when forceChangeEvents is true does it raise OnChanged for VENDIDO with the
        /// previous sum, which recomputes TOTALVENDIDO. The getter, including the read inside
        /// OnChanged, passes false, so reading VENDIDO never fires change events and does not
        /// recurse.
        /// </summary>
        public void UpdateVentaTotal(bool forceChangeEvents)
        {
            decimal oldVendido = fVENDIDO;
            decimal total = 0;
            fVENDIDO = 0;
            foreach (VEN_RUTA_VTA venta in VEN_RUTA_VTAs)
            {
                total += venta.NETO;
            }
            fVENDIDO = total;
            if (forceChangeEvents)
            {
                OnChanged("VENDIDO", oldVendido, fVENDIDO);
            }
        }

        /// <summary>
        /// Plain [Key] without autogeneration, so the id must be assigned before the object is
        /// saved. Nothing in this class sets it.
        /// </summary>
        [Key]
        public int ID_VEN_RUTA_CLI
        {
            get { return fID_VEN_RUTA_CLI; }
            set { SetPropertyValue<int>("ID_VEN_RUTA_CLI", ref fID_VEN_RUTA_CLI, value); }
        }
        [Size(20)]
        public string RUT
        {
            get { return fRUT; }
            set { SetPropertyValue<string>("RUT", ref fRUT, value); }
        }
        [Size(150)]
        public string EMPRESA
        {
            get { return fEMPRESA; }
            set { SetPropertyValue<string>("EMPRESA", ref fEMPRESA, value); }
        }
        [Size(150)]
        public string DIRECCION
        {
            get { return fDIRECCION; }
            set { SetPropertyValue<string>("DIRECCION", ref fDIRECCION, value); }
        }
        [Size(50)]
        public string COMUNA
        {
            get { return fCOMUNA; }
            set { SetPropertyValue<string>("COMUNA", ref fCOMUNA, value); }
        }
        [Size(50)]
        public string CUIDAD
        {
            get { return fCUIDAD; }
            set { SetPropertyValue<string>("CUIDAD", ref fCUIDAD, value); }
        }
        [Size(100)]
        public string NRUTA
        {
            get { return fNRUTA; }
            set { SetPropertyValue<string>("NRUTA", ref fNRUTA, value); }
        }
        [Size(255)]
        public string OBSERVACIONES
        {
            get { return fOBSERVACIONES; }
            set { SetPropertyValue<string>("OBSERVACIONES", ref fOBSERVACIONES, value); }
        }
        /// <summary>
        /// In the detail view this editor is disabled once FACTURADA is true. The same criterion
        /// also locks FACTURADA, MEDIOPAGO, FORMAPAGO and TCFPAGO.
        /// </summary>
        [Appearance("Enable_CLI_VISITADO", Enabled = false, Criteria = "[FACTURADA] = 1", Context = "DetailView")] 
        public bool VISITADO
        {
            get { return fVISITADO; }
            set { SetPropertyValue<bool>("VISITADO", ref fVISITADO, value); }
        }
        public int CREDITO
        {
            get { return fCREDITO; }
            set { SetPropertyValue<int>("CREDITO", ref fCREDITO, value); }
        }
        public int SALDO
        {
            get { return fSALDO; }
            set { SetPropertyValue<int>("SALDO", ref fSALDO, value); }
        }
        /// <summary>
        /// The getter skips the re-sum while XPO is loading or saving, so saving writes the last
        /// cached total. At any other time, each read walks the sales collection. A value assigned
        /// through the setter is replaced by the next read outside those phases.
        /// </summary>
        public decimal VENDIDO
        {
            get
            {
                if (!IsLoading && !IsSaving)
                {
                    UpdateVentaTotal(false);
                }
                return fVENDIDO;
            }
            set { SetPropertyValue<decimal>("VENDIDO", ref fVENDIDO, value); }
        }
        public int TOTALVENDIDO
        {
            get { return fTOTALVENDIDO; }
            set { SetPropertyValue<int>("TOTALVENDIDO", ref fTOTALVENDIDO, value); }
        }
        public int RECAUDADO
        {
            get { return fRECAUDADO; }
            set { SetPropertyValue<int>("RECAUDADO", ref fRECAUDADO, value); }
        }
        [Size(10)]
        public string LISTA_PRE
        {
            get { return fLISTA_PRE; }
            set { SetPropertyValue<string>("LISTA_PRE", ref fLISTA_PRE, value); }
        }
        [Size(50)]
        public string GIRO
        {
            get { return fGIRO; }
            set { SetPropertyValue<string>("GIRO", ref fGIRO, value); }
        }
        public DateTime FECHA_FACT
        {
            get { return fFECHA_FACT; }
            set { SetPropertyValue<DateTime>("FECHA_FACT", ref fFECHA_FACT, value); }
        }
        public DateTime VENCM_FACT
        {
            get { return fVENCM_FACT; }
            set { SetPropertyValue<DateTime>("VENCM_FACT", ref fVENCM_FACT, value); }
        }
        public int NUMDOC_FACT
        {
            get { return fNUMDOC_FACT; }
            set { SetPropertyValue<int>("NUMDOC_FACT", ref fNUMDOC_FACT, value); }
        }
        /// <summary>
        /// This rule disables FACTURADA's own editor when it is true, so in the detail view it
        /// cannot be cleared once set.
        /// </summary>
        [Appearance("Enable_CLI_FACTURADA", Enabled = false, Criteria = "[FACTURADA] = 1", Context = "DetailView")] 
        public bool FACTURADA
        {
            get { return fFACTURADA; }
            set { SetPropertyValue<bool>("FACTURADA", ref fFACTURADA, value); }
        }
        [Appearance("Enable_CLI_MEDIOPAGO", Enabled = false, Criteria = "[FACTURADA] = 1", Context = "DetailView")] 
        public M_Pago MEDIOPAGO
        {
            get { return fMEDIOPAGO; }
            set { SetPropertyValue<M_Pago>("MEDIOPAGO", ref fMEDIOPAGO, value); }
        }
        [Appearance("Enable_CLI_FORMAPAGO", Enabled = false, Criteria = "[FACTURADA] = 1", Context = "DetailView")]
        
        public Frm_Pago FORMAPAGO
        {
            get { return fFORMAPAGO; }
            set { SetPropertyValue<Frm_Pago>("FORMAPAGO", ref fFORMAPAGO, value); }
        }
        /// <summary>
        /// MEDIOPAGO and FORMAPAGO store these enums. Their members are numbered from 1.
        /// </summary>
        public enum Frm_Pago { CONTADO = 1,CREDITO = 2 }
        public enum M_Pago { EFECTIVO = 1, CHEQUE = 2,TRANSFERENCIA = 3, CAJA_VECINA = 4}
        [Appearance("Enable_CLI_TCFPAGO", Enabled = false, Criteria = "[FACTURADA] = 1", Context = "DetailView")] 
        public bool TCFPAGO
        {
            get { return fTCFPAGO; }
            set { SetPropertyValue<bool>("TCFPAGO", ref fTCFPAGO, value); }
        }

        /// <summary>
        /// Offered only for rows with FACTURADA false, and it asks for confirmation before running.
        /// Setting both flags puts the Appearance rules into effect: the payment fields become
        /// read-only and the three child collections are hidden in the detail view.
        /// </summary>
        [Action(Caption = "Facturar", ConfirmationMessage = "Desea Facturar y cerrar la venta?", TargetObjectsCriteria = "[FACTURADA] = 0")]
        public void FacturaERP()
        {
            FACTURADA = true;
            VISITADO = true;
        }
        
        /// <summary>
        /// Paired with VEN_RUTA_ENC.VEN_RUTA_CLIs through the shared association name. Setting this
        /// property puts the row into that record's collection.
        /// </summary>
        [Association("VEN_RUTA_CLIReferencesVEN_RUTA_ENC")]
        public VEN_RUTA_ENC COD_RUTA_ENC
        {
            get { return fCOD_RUTA_ENC; }
            set { SetPropertyValue<VEN_RUTA_ENC>("COD_RUTA_ENC", ref fCOD_RUTA_ENC, value); }
        }

        /// <summary>
        /// Other end of VEN_RUTA_CLI_ING.COD_CLI_ING. It is hidden in the detail view once
        /// FACTURADA is true.
        /// </summary>
        [Association("VEN_RUTA_CLI_INGReferencesVEN_RUTA_CLI")]
        [Appearance("Enable_VTA_ING", Context = "DetailView", Criteria = "[FACTURADA] = 1", Visibility = DevExpress.ExpressApp.Editors.ViewItemVisibility.Hide)] 
        public XPCollection<VEN_RUTA_CLI_ING> VEN_RUTA_CLI_INGs
        {
            get { return GetCollection<VEN_RUTA_CLI_ING>("VEN_RUTA_CLI_INGs"); }
        }

        /// <summary>
        /// Sales whose NETO values feed VENDIDO. A change here shows up in VENDIDO only on its next
        /// read.
        /// </summary>
        [Association("VEN_RUTA_VTAReferencesVEN_RUTA_CLI")]
        [Appearance("Enable_VTA_VTA", Context = "DetailView", Criteria = "[FACTURADA] = 1", Visibility = DevExpress.ExpressApp.Editors.ViewItemVisibility.Hide)] 
        public XPCollection<VEN_RUTA_VTA> VEN_RUTA_VTAs
        {
            get { return GetCollection<VEN_RUTA_VTA>("VEN_RUTA_VTAs"); }
        }

        /// <summary>
        /// Other end of VEN_RUTA_DEL.COD_RUTA_CLI_DEL. Like the other two collections, it is hidden
        /// once FACTURADA is true.
        /// </summary>
        [Association("VEN_RUTA_DELReferencesVEN_RUTA_CLI")]
        [Appearance("Enable_VTA_DEL", Context = "DetailView", Criteria = "[FACTURADA] = 1", Visibility = DevExpress.ExpressApp.Editors.ViewItemVisibility.Hide)]
        public XPCollection<VEN_RUTA_DEL> VEN_RUTA_DELs
        {
            get { return GetCollection<VEN_RUTA_DEL>("VEN_RUTA_DELs"); }
        }
    }
}

/*
 * Persists one entry attached to a VEN_RUTA_CLI through COD_CLI_ING. It holds an amount, a TIPODOC
 * enum, document code, number and dates, a balance and a CENTRALIZADO flag. New objects get the
 * current time in FECHA. All other fields are stored as given, and no code here derives one from
 * another.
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
    public class VEN_RUTA_CLI_ING : XPLiteObject
    {
        private int fID_RUTA_ING;
        private Tipo_Doc fTIPODOC;
        private double fMONTO;
        private DateTime fFECHA;
        private VEN_RUTA_CLI fCOD_CLI_ING;
        private string fTDOC_DESCRIPCION;
        private string fCODTDOC;
        private int fNUMERODOC;
        private DateTime fVENCIMIENTO;
        private int fSALDO;
        private DateTime fFECHADOC;
        private int fCOD_MOVCON2_INI;
        private int fCOD_MOVCON2_TER;
        private bool fCENTRALIZADO;
        public VEN_RUTA_CLI_ING(Session session)
            : base(session)
        { }

        /// <summary>
        /// Runs only for newly created objects, not for ones loaded from the database. FECHA
        /// therefore records the creation time by the machine's local clock.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            FECHA = DateTime.Now;
        }

        /// <summary>
        /// Key(true) makes XPO generate the id when the object is first saved.
        /// </summary>
        [Key(true)]
        public int ID_RUTA_ING
        {
            get { return fID_RUTA_ING; }
            set { SetPropertyValue<int>("ID_RUTA_ING", ref fID_RUTA_ING, value); }
        }
        /// <summary>
        /// The field is never initialized, so a new entry starts as Cheque, the member with value
        /// 0.
        /// </summary>
        public Tipo_Doc TIPODOC
        {
            get { return fTIPODOC; }
            set { SetPropertyValue<Tipo_Doc>("TIPODOC", ref fTIPODOC, value); }
        }
        public double MONTO
        {
            get { return fMONTO; }
            set { SetPropertyValue<double>("MONTO", ref fMONTO, value); }
        }
        public DateTime FECHA
        {
            get { return fFECHA; }
            set { SetPropertyValue<DateTime>("FECHA", ref fFECHA, value); }
        }
        /// <summary>
        /// Value 2 is not used. The numbers are what gets stored, so renumbering members would
        /// change the meaning of rows already saved.
        /// </summary>
        public enum Tipo_Doc { Cheque = 0, Efectivo = 1, No_entregado = 3}
        /// <summary>
        /// Other end of VEN_RUTA_CLI.VEN_RUTA_CLI_INGs. Both sides must keep this association name
        /// for XPO to link them.
        /// </summary>
        [Association("VEN_RUTA_CLI_INGReferencesVEN_RUTA_CLI")]
        public VEN_RUTA_CLI COD_CLI_ING
        {
            get { return fCOD_CLI_ING; }
            set { SetPropertyValue<VEN_RUTA_CLI>("COD_CLI_ING", ref fCOD_CLI_ING, value); }
        }

        /// <summary>
        /// TDOC_DESCRIPCION and CODTDOC are set independently of TIPODOC, and no code here keeps
        /// them consistent with it. CODTDOC is limited to three characters.
        /// </summary>
        [Size(100)]
        public string TDOC_DESCRIPCION
        {
            get { return fTDOC_DESCRIPCION; }
            set { SetPropertyValue<string>("TDOC_DESCRIPCION", ref fTDOC_DESCRIPCION, value); }
        }

        [Size(3)]
        public string CODTDOC
        {
            get { return fCODTDOC; }
            set { SetPropertyValue<string>("CODTDOC", ref fCODTDOC, value); }
        }

        public int NUMERODOC
        {
            get { return fNUMERODOC; }
            set { SetPropertyValue<int>("NUMERODOC", ref fNUMERODOC, value); }
        }

        public DateTime VENCIMIENTO
        {
            get { return fVENCIMIENTO; }
            set { SetPropertyValue<DateTime>("VENCIMIENTO", ref fVENCIMIENTO, value); }
        }

        /// <summary>
        /// SALDO is an int while MONTO is a double, and neither is computed from the other.
        /// </summary>
        public int SALDO
        {
            get { return fSALDO; }
            set { SetPropertyValue<int>("SALDO", ref fSALDO, value); }
        }

        public DateTime FECHADOC
        {
            get { return fFECHADOC; }
            set { SetPropertyValue<DateTime>("FECHADOC", ref fFECHADOC, value); }
        }

        public int COD_MOVCON2_INI
        {
            get { return fCOD_MOVCON2_INI; }
            set { SetPropertyValue<int>("COD_MOVCON2_INI", ref fCOD_MOVCON2_INI, value); }
        }

        public int COD_MOVCON2_TER
        {
            get { return fCOD_MOVCON2_TER; }
            set { SetPropertyValue<int>("COD_MOVCON2_TER", ref fCOD_MOVCON2_TER, value); }
        }

        public bool CENTRALIZADO
        {
            get { return fCENTRALIZADO; }
            set { SetPropertyValue<bool>("CENTRALIZADO", ref fCENTRALIZADO, value); }
        }
    }
}

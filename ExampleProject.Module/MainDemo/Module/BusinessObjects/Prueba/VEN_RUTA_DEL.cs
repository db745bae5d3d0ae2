/*
 * Persists one VEN_RUTA_DEL row under a VEN_RUTA_CLI through COD_RUTA_CLI_DEL. It holds a product
 * code, description, quantity, price and a Productos reference. Unlike VEN_RUTA_PRO, it has no
 * change handler, so choosing COD_PRO leaves COD_PRODUCTO, DESCRIPCION and PRECIO exactly as
 * entered.
 */
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Persistent.Base;
using DevExpress.ExpressApp;

namespace MainDemo.Module.BusinessObjects.Prueba
{
    public class VEN_RUTA_DEL : XPLiteObject
    {
        private string fCOD_PRODUCTO;
        private string fDESCRIPCION;
        private double fCANTIDAD;
        private double fPRECIO;
        private VEN_RUTA_CLI fCOD_RUTA_CLI_DEL;
        private Productos fCOD_PRO;
        private int fID_VEN_RUTA_DEL;
        public VEN_RUTA_DEL(Session session)
            : base(session)
        { }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
 
        /// <summary>
        /// No Size attribute, so the column takes XPO's default string length.
        /// </summary>
        public string COD_PRODUCTO
        {
            get { return fCOD_PRODUCTO; }
            set { SetPropertyValue<string>("COD_PRODUCTO", ref fCOD_PRODUCTO, value); }
        }
        [Size(150)]
        public string DESCRIPCION
        {
            get { return fDESCRIPCION; }
            set { SetPropertyValue<string>("DESCRIPCION", ref fDESCRIPCION, value); }
        }
        public double CANTIDAD
        {
            get { return fCANTIDAD; }
            set { SetPropertyValue<double>("CANTIDAD", ref fCANTIDAD, value); }
        }
        public double PRECIO
        {
            get { return fPRECIO; }
            set { SetPropertyValue<double>("PRECIO", ref fPRECIO, value); }
        }
        /// <summary>
        /// Other end of VEN_RUTA_CLI.VEN_RUTA_DELs. That collection is hidden in the client's
        /// detail view once FACTURADA is true.
        /// </summary>
        [Association("VEN_RUTA_DELReferencesVEN_RUTA_CLI")]
        public VEN_RUTA_CLI COD_RUTA_CLI_DEL
        {
            get { return fCOD_RUTA_CLI_DEL; }
            set { SetPropertyValue<VEN_RUTA_CLI>("COD_RUTA_CLI_DEL", ref fCOD_RUTA_CLI_DEL, value); }
        }
        [Size(50)]
        [Association("VEN_RUTA_DELReferencesProductos")]
        public Productos COD_PRO
        {
            get { return fCOD_PRO; }
            set { SetPropertyValue<Productos>("COD_PRO", ref fCOD_PRO, value); }
        }
        /// <summary>
        /// XPO generates this key's value when the row is first saved.
        /// </summary>
        [Key(true)]
        public int ID_VEN_RUTA_DEL
        {
            get { return fID_VEN_RUTA_DEL; }
            set { SetPropertyValue<int>("ID_VEN_RUTA_DEL", ref fID_VEN_RUTA_DEL, value); }
        }
    }
}

/*
 * Persists one VEN_RUTA_PRO row under a VEN_RUTA_ENC through COD_RUTA_ENC_PRO. Choosing a
 * Productos in COD_PRO fills COD_PRODUCTO, DESCRIPCION and PRECIO from that product. Those three
 * fields remain editable on their own afterward. A new row also shows an id equal to the current
 * table maximum plus one until it is saved.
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
    public class VEN_RUTA_PRO : XPLiteObject
    {
        private int fID_VEN_RUTA_PRO;
        private string fCOD_PRODUCTO;
        private string fDESCRIPCION;
        private double fCANTIDAD;
        private double fPRECIO;
        private VEN_RUTA_ENC fCOD_RUTA_ENC_PRO;
        private Productos fCOD_PRO;
        public VEN_RUTA_PRO(Session session)
            : base(session)
        { }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            try
            {
                // Same scheme as VEN_RUTA_ENC: a maximum of 57 gives 58.
                int id = Convert.ToInt32(Session.ExecuteScalar("SELECT Max(ID_VEN_RUTA_PRO) FROM [VEN_RUTA_PRO]"));
                ID_VEN_RUTA_PRO = id + 1;
            }
            catch (Exception)
            {
                // Any exception in the query or the conversion leaves the id at 1000.
                ID_VEN_RUTA_PRO = 1000;
            }
        }

        /// <summary>
        /// Runs after every property change, including the ones it makes itself. Only COD_PRO
        /// reaches the lookup, so setting the copied fields does not loop. Setting COD_PRO to null
        /// leaves the copied values in place.
        /// </summary>
        protected override void OnChanged(string propertyName, object oldValue, object newValue)
        {
            base.OnChanged(propertyName, oldValue, newValue);
            if (propertyName == "COD_PRO" && COD_PRO != null)
            {
                string producto = COD_PRO.CodigoProducto;
                COD_PRODUCTO = COD_PRO.CodigoProducto;
                // Both lookups query Productos by the code just copied instead of reading COD_PRO
                // directly, and each expects a matching product. DescripcionProducto becomes
                // DESCRIPCION and PRE_05 becomes PRECIO.
                DESCRIPCION = Session.FindObject<Productos>(CriteriaOperator.Parse("CodigoProducto = ?", producto)).DescripcionProducto;
                PRECIO = Session.FindObject<Productos>(CriteriaOperator.Parse("CodigoProducto = ?", producto)).PRE_05;
            }

        }
        [Key(true)]
        public int ID_VEN_RUTA_PRO
        {
            get { return fID_VEN_RUTA_PRO; }
            set { SetPropertyValue<int>("ID_VEN_RUTA_PRO", ref fID_VEN_RUTA_PRO, value); }
        }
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
        /// <summary>
        /// CANTIDAD is never filled from the product, so it stays 0 until entered.
        /// </summary>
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
        [Association("VEN_RUTA_PROReferencesVEN_RUTA_ENC")]
        public VEN_RUTA_ENC COD_RUTA_ENC_PRO
        {
            get { return fCOD_RUTA_ENC_PRO; }
            set { SetPropertyValue<VEN_RUTA_ENC>("COD_RUTA_ENC_PRO", ref fCOD_RUTA_ENC_PRO, value); }
        }

        /// <summary>
        /// The association name pairs this with Productos. Any change here runs the copy in
        /// OnChanged.
        /// </summary>
        [Association("VEN_RUTA_PROReferencesProductos"),Size(50)]
        public Productos COD_PRO
        {
            get { return fCOD_PRO; }
            set { SetPropertyValue<Productos>("COD_PRO", ref fCOD_PRO, value); }
        }

    }
}

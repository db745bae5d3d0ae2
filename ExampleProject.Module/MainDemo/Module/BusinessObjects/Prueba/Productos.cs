/*
 * Defines a persistent XPO product record whose identity is a string code supplied by the caller,
 * and exposes its many columns as change-notifying properties that XAF lists and edits. New
 * records get fixed starting values in AfterConstruction. After that, each setter writes through
 * SetPropertyValue, which raises OnChanged when the value actually changes. OnChanged keeps two
 * derived columns in step with their sources: writing Precio recomputes Precio_Neto, and writing
 * Compra recomputes Compra_Neto. The derived columns can still be written directly without feeding
 * back into their sources. Three one-to-many collections link a product to records of the
 * VEN_RUTA_PRO, VEN_RUTA_VTA and VEN_RUTA_DEL types.
 */
namespace MainDemo.Module.BusinessObjects.Prueba {
    using System;
    using DevExpress.Xpo;
    using DevExpress.ExpressApp;
    using DevExpress.ExpressApp.DC;
    using DevExpress.Data.Filtering;
    using DevExpress.Persistent.Base;
    using DevExpress.Persistent.BaseImpl;

    /// <summary>
    /// DefaultClassOptions makes XAF show the class in navigation, offer it for new objects and
    /// make it available to reports, and ImageName picks the icon used for it in the UI.
    /// </summary>
    [DefaultClassOptions()]
    [ImageName("BO_Product")]
    public class Productos : XPLiteObject {
        /// <summary>
        /// Backing fields for the persisted properties; in the code shown they are written only
        /// inside setters through SetPropertyValue, so change tracking and OnChanged see each
        /// write. Value-type fields start at 0 or DateTime.MinValue until assigned.
        /// </summary>
        int fCodEmpresa;
        int fCodSucursal;
        string fCodigoProducto;
        string fTipoProducto;
        string fDescripcionProducto;
        string fDescrip_2;
        string fCodigoBarrasProducto;
        string fCod_UndMedidaProducto;
        DateTime fFechaRegistroProducto;
        string fPrecioCompraProducto;
        string fPrecioVentaProducto;
        string fCod_MonedaProducto;
        string fObservacionProducto;
        string fCod_Linea;
        string fCod_Modelo;
        string fCod_Tipo_Articulo;
        int fCod_Grupo;
        int fCod_SubGrupo;
        string fCodigo_Proveedor;
        string fCta_Compra;
        string fCta_Venta;
        string fCta_Ajuste;
        string fCentro_Compra;
        string fCentro_Venta;
        short fDiscontinuado;
        short fStock;
        double fStock_Minimo;
        string fCod_AlmacenxDefecto;
        string fCtaContable;
        string fCenCosto;
        int fProveedor_Producto;
        string fCotizacion_Proveedor;
        DateTime fCotizacion_Fecha;
        int fCotizacion_Validez;
        double fPrecio_Lista;
        double fPrecio_ExWork;
        double fPrecio_Costo;
        double fPrecio_Venta_Publico;
        double fLargo;
        double fAncho;
        double fEspesor;
        double fPeso;
        double fArea;
        double fPorc_DescPrecioLista;
        double fPorc_Recargo_Importacion;
        double fPorc_UtilidadVenta;
        int fDescrpBloq;
        string fUserId;
        DateTime fFechaModifica;
        string fMon_Compra;
        short fMostarWeb;
        string fDesglose;
        string fCod_UndMedidaTrans;
        double fValor_Trans;
        double fTransformacion;
        int fCod_ConjAtributo;
        /// <summary>
        /// Null until an image is assigned, unlike the value-type fields around it.
        /// </summary>
        byte[] fImagen_Producto;
        int fControlado;
        string fUndMedida;
        string fCod_Impuesto;
        double fImpuesto_EF;
        double fImpuesto_EV;
        int fIva;
        double fPrecio;
        double fPrecio_Neto;
        double fCompra;
        double fCompra_Neto;
        string fUbicacion;
        double fPRE_01;
        double fPRE_02;
        double fPRE_03;
        double fPRE_04;
        double fPRE_05;
        /// <summary>
        /// XPO uses this Session constructor both for new objects and for rows it loads, so
        /// starting values are set in AfterConstruction rather than here.
        /// </summary>
        public Productos(Session session) : base(session) { }
        /// <summary>
        /// Runs only for objects newly created in code or the UI, not for rows loaded from the
        /// database, so these starting values never overwrite stored data.
        /// </summary>
        public override void AfterConstruction() {
            base.AfterConstruction();
            CodEmpresa = 1;
            // Type, unit and currency codes are seeded as plain strings; FechaRegistroProducto and
            // the other dates are not set here and stay DateTime.MinValue until assigned.
            TipoProducto = "PRODUCTO";
            CodSucursal = 1;
            Cod_UndMedidaProducto = "1";
            Cod_MonedaProducto = "1";
            Discontinuado = 1;
            UndMedida = "UND";
            // Zero matches the double default, so a new record starts with gross and net amounts
            // at 0, the same state OnChanged produces for any non-positive amount.
            Precio = 0;
            Precio_Neto = 0;
            Compra = 0;
            Compra_Neto = 0;
            Porc_UtilidadVenta = 0;
            // Iva starts at -1 here rather than at the int default of 0.
            Iva= -1;
        }


        /// <summary>
        /// Runs after a property value changes; the base call comes first so the object's change
        /// notification goes out before the derived values below are written.
        /// </summary>
        protected override void OnChanged(string propertyName, object oldValue, object newValue)
        {
            base.OnChanged(propertyName, oldValue, newValue);
            // The match uses nameof(Precio), while the setter passes the literal "Precio". If the
            // property is renamed without updating that literal, the two names differ and
            // Precio_Neto stops updating.
            if (propertyName == nameof(Precio))
            {
                if (Precio > 0)
                {
                    // Net is gross divided by 1.19, rounded to 6 decimals with Math.Round's
                    // default to-even rule. Precio 119 gives 100, and Precio 10 gives 8.403361
                    // from 8.4033613. Writing Precio_Neto re-enters OnChanged under a different
                    // name, so no loop occurs.
                    Precio_Neto = Math.Round( Precio / 1.19,6);
                }
                else
                {
                    // Zero and negative prices both give a net of 0, so Precio -5 leaves
                    // Precio_Neto at 0. NaN also lands here, because NaN > 0 is false.
                    Precio_Neto = 0;
                }
            }
            // Same rule for the purchase amount. A single change reaches only one of the two
            // branches, because propertyName names exactly one property.
            if (propertyName == nameof(Compra))
            {
                if (Compra > 0)
                {
                    // Compra 59.5 gives Compra_Neto 50, and Compra 1 gives 0.840336.
                    Compra_Neto = Math.Round(Compra / 1.19 ,6);
                }
                else
                {
                    Compra_Neto = 0;
                }
            }
        }

        /// <summary>
        /// Company and branch are plain int codes that new records set to 1; they are not object
        /// references and are not part of the key.
        /// </summary>
        public int CodEmpresa {
            get { return fCodEmpresa; }
            set { SetPropertyValue("CodEmpresa", ref fCodEmpresa, value); }
        }
        public int CodSucursal {
            get { return fCodSucursal; }
            set { SetPropertyValue("CodSucursal", ref fCodSucursal, value); }
        }
        /// <summary>
        /// Key without auto-generation: the value comes from the user or caller and is limited to
        /// 50 characters, and two records with the same code cannot both be saved.
        /// </summary>
        [Key, Size(50)]
        public string CodigoProducto {
            get { return fCodigoProducto; }
            set { SetPropertyValue("CodigoProducto", ref fCodigoProducto, value); }
        }
        [Size(50)]
        public string TipoProducto {
            get { return fTipoProducto; }
            set { SetPropertyValue("TipoProducto", ref fTipoProducto, value); }
        }
        [Size(255)]
        public string DescripcionProducto {
            get { return fDescripcionProducto; }
            set { SetPropertyValue("DescripcionProducto", ref fDescripcionProducto, value); }
        }
        [Size(255)]
        public string Descrip_2 {
            get { return fDescrip_2; }
            set { SetPropertyValue("Descrip_2", ref fDescrip_2, value); }
        }
        [Size(50)]
        public string CodigoBarrasProducto {
            get { return fCodigoBarrasProducto; }
            set { SetPropertyValue("CodigoBarrasProducto", ref fCodigoBarrasProducto, value); }
        }
        [Size(50)]
        public string Cod_UndMedidaProducto {
            get { return fCod_UndMedidaProducto; }
            set { SetPropertyValue("Cod_UndMedidaProducto", ref fCod_UndMedidaProducto, value); }
        }
        public DateTime FechaRegistroProducto {
            get { return fFechaRegistroProducto; }
            set { SetPropertyValue("FechaRegistroProducto", ref fFechaRegistroProducto, value); }
        }
        /// <summary>
        /// Stored as text of up to 50 characters and kept apart from the numeric Compra and Precio;
        /// nothing in OnChanged reads or writes these two.
        /// </summary>
        [Size(50)]
        public string PrecioCompraProducto {
            get { return fPrecioCompraProducto; }
            set { SetPropertyValue("PrecioCompraProducto", ref fPrecioCompraProducto, value); }
        }
        [Size(50)]
        public string PrecioVentaProducto {
            get { return fPrecioVentaProducto; }
            set { SetPropertyValue("PrecioVentaProducto", ref fPrecioVentaProducto, value); }
        }
        [Size(50)]
        public string Cod_MonedaProducto {
            get { return fCod_MonedaProducto; }
            set { SetPropertyValue("Cod_MonedaProducto", ref fCod_MonedaProducto, value); }
        }
        /// <summary>
        /// SizeAttribute.Unlimited maps to the provider's unbounded text type instead of a
        /// fixed-length column.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string ObservacionProducto {
            get { return fObservacionProducto; }
            set { SetPropertyValue("ObservacionProducto", ref fObservacionProducto, value); }
        }
        /// <summary>
        /// Indexed adds a non-unique database index under exactly this name, which speeds filtering
        /// and joins on the line code.
        /// </summary>
        [Size(50), Indexed(Name = "Productos$LINEA_ARTICULOProduc")]
        public string Cod_Linea {
            get { return fCod_Linea; }
            set { SetPropertyValue("Cod_Linea", ref fCod_Linea, value); }
        }
        [Size(50)]
        public string Cod_Modelo {
            get { return fCod_Modelo; }
            set { SetPropertyValue("Cod_Modelo", ref fCod_Modelo, value); }
        }
        [Size(50), Indexed(Name = "Productos$TIPO_ARTICULOProduct")]
        public string Cod_Tipo_Articulo {
            get { return fCod_Tipo_Articulo; }
            set { SetPropertyValue("Cod_Tipo_Articulo", ref fCod_Tipo_Articulo, value); }
        }
        /// <summary>
        /// Group and subgroup are stored as plain int codes with their own indexes, not as XPO
        /// references, so nothing here checks that a matching group row exists.
        /// </summary>
        [Indexed(Name = "Productos$Tbl_GrupoProductos")]
        public int Cod_Grupo {
            get { return fCod_Grupo; }
            set { SetPropertyValue("Cod_Grupo", ref fCod_Grupo, value); }
        }
        [Indexed(Name = "Productos$Tbl_GrupoProductos1")]
        public int Cod_SubGrupo {
            get { return fCod_SubGrupo; }
            set { SetPropertyValue("Cod_SubGrupo", ref fCod_SubGrupo, value); }
        }
        [Size(50)]
        public string Codigo_Proveedor {
            get { return fCodigo_Proveedor; }
            set { SetPropertyValue("Codigo_Proveedor", ref fCodigo_Proveedor, value); }
        }
        [Size(255)]
        public string Cta_Compra {
            get { return fCta_Compra; }
            set { SetPropertyValue("Cta_Compra", ref fCta_Compra, value); }
        }
        [Size(255)]
        public string Cta_Venta {
            get { return fCta_Venta; }
            set { SetPropertyValue("Cta_Venta", ref fCta_Venta, value); }
        }
        [Size(255)]
        public string Cta_Ajuste {
            get { return fCta_Ajuste; }
            set { SetPropertyValue("Cta_Ajuste", ref fCta_Ajuste, value); }
        }
        [Size(255)]
        public string Centro_Compra {
            get { return fCentro_Compra; }
            set { SetPropertyValue("Centro_Compra", ref fCentro_Compra, value); }
        }
        [Size(255)]
        public string Centro_Venta {
            get { return fCentro_Venta; }
            set { SetPropertyValue("Centro_Venta", ref fCentro_Venta, value); }
        }
        /// <summary>
        /// New records start at 1 through AfterConstruction; any other value comes only from the
        /// UI, code or stored data.
        /// </summary>
        public short Discontinuado {
            get { return fDiscontinuado; }
            set { SetPropertyValue("Discontinuado", ref fDiscontinuado, value); }
        }
        /// <summary>
        /// Stock is a short, so it holds only -32768 to 32767, while Stock_Minimo is a double;
        /// comparisons between the two convert Stock to double.
        /// </summary>
        public short Stock {
            get { return fStock; }
            set { SetPropertyValue("Stock", ref fStock, value); }
        }
        public double Stock_Minimo {
            get { return fStock_Minimo; }
            set { SetPropertyValue("Stock_Minimo", ref fStock_Minimo, value); }
        }
        [Size(255)]
        public string Cod_AlmacenxDefecto {
            get { return fCod_AlmacenxDefecto; }
            set { SetPropertyValue("Cod_AlmacenxDefecto", ref fCod_AlmacenxDefecto, value); }
        }
        [Size(50)]
        public string CtaContable {
            get { return fCtaContable; }
            set { SetPropertyValue("CtaContable", ref fCtaContable, value); }
        }
        [Size(50)]
        public string CenCosto {
            get { return fCenCosto; }
            set { SetPropertyValue("CenCosto", ref fCenCosto, value); }
        }
        /// <summary>
        /// Indexed int provider code, stored separately from the string Codigo_Proveedor; the code
        /// shown does not keep the two in step.
        /// </summary>
        [Indexed(Name = "Productos$Id_Proveedor")]
        public int Proveedor_Producto {
            get { return fProveedor_Producto; }
            set { SetPropertyValue("Proveedor_Producto", ref fProveedor_Producto, value); }
        }
        [Size(255)]
        public string Cotizacion_Proveedor {
            get { return fCotizacion_Proveedor; }
            set { SetPropertyValue("Cotizacion_Proveedor", ref fCotizacion_Proveedor, value); }
        }
        /// <summary>
        /// Quote date stays DateTime.MinValue until set, and Cotizacion_Validez is a bare int with
        /// no unit fixed in this class.
        /// </summary>
        public DateTime Cotizacion_Fecha {
            get { return fCotizacion_Fecha; }
            set { SetPropertyValue("Cotizacion_Fecha", ref fCotizacion_Fecha, value); }
        }
        public int Cotizacion_Validez {
            get { return fCotizacion_Validez; }
            set { SetPropertyValue("Cotizacion_Validez", ref fCotizacion_Validez, value); }
        }
        public double Precio_Lista {
            get { return fPrecio_Lista; }
            set { SetPropertyValue("Precio_Lista", ref fPrecio_Lista, value); }
        }
        public double Precio_ExWork {
            get { return fPrecio_ExWork; }
            set { SetPropertyValue("Precio_ExWork", ref fPrecio_ExWork, value); }
        }
        public double Precio_Costo {
            get { return fPrecio_Costo; }
            set { SetPropertyValue("Precio_Costo", ref fPrecio_Costo, value); }
        }
        public double Precio_Venta_Publico {
            get { return fPrecio_Venta_Publico; }
            set { SetPropertyValue("Precio_Venta_Publico", ref fPrecio_Venta_Publico, value); }
        }
        public double Largo {
            get { return fLargo; }
            set { SetPropertyValue("Largo", ref fLargo, value); }
        }
        public double Ancho {
            get { return fAncho; }
            set { SetPropertyValue("Ancho", ref fAncho, value); }
        }
        public double Espesor {
            get { return fEspesor; }
            set { SetPropertyValue("Espesor", ref fEspesor, value); }
        }
        public double Peso {
            get { return fPeso; }
            set { SetPropertyValue("Peso", ref fPeso, value); }
        }
        public double Area {
            get { return fArea; }
            set { SetPropertyValue("Area", ref fArea, value); }
        }
        public double Porc_DescPrecioLista {
            get { return fPorc_DescPrecioLista; }
            set { SetPropertyValue("Porc_DescPrecioLista", ref fPorc_DescPrecioLista, value); }
        }
        public double Porc_Recargo_Importacion {
            get { return fPorc_Recargo_Importacion; }
            set { SetPropertyValue("Porc_Recargo_Importacion", ref fPorc_Recargo_Importacion, value); }
        }
        public double Porc_UtilidadVenta {
            get { return fPorc_UtilidadVenta; }
            set { SetPropertyValue("Porc_UtilidadVenta", ref fPorc_UtilidadVenta, value); }
        }
        public int DescrpBloq {
            get { return fDescrpBloq; }
            set { SetPropertyValue("DescrpBloq", ref fDescrpBloq, value); }
        }
        [Size(20)]
        public string UserId {
            get { return fUserId; }
            set { SetPropertyValue("UserId", ref fUserId, value); }
        }
        public DateTime FechaModifica {
            get { return fFechaModifica; }
            set { SetPropertyValue("FechaModifica", ref fFechaModifica, value); }
        }
        [Size(10)]
        public string Mon_Compra {
            get { return fMon_Compra; }
            set { SetPropertyValue("Mon_Compra", ref fMon_Compra, value); }
        }
        public short MostarWeb {
            get { return fMostarWeb; }
            set { SetPropertyValue("MostarWeb", ref fMostarWeb, value); }
        }
        [Size(2)]
        public string Desglose {
            get { return fDesglose; }
            set { SetPropertyValue("Desglose", ref fDesglose, value); }
        }
        [Size(53)]
        public string Cod_UndMedidaTrans {
            get { return fCod_UndMedidaTrans; }
            set { SetPropertyValue("Cod_UndMedidaTrans", ref fCod_UndMedidaTrans, value); }
        }
        public double Valor_Trans {
            get { return fValor_Trans; }
            set { SetPropertyValue("Valor_Trans", ref fValor_Trans, value); }
        }
        public double Transformacion {
            get { return fTransformacion; }
            set { SetPropertyValue("Transformacion", ref fTransformacion, value); }
        }
        public int Cod_ConjAtributo {
            get { return fCod_ConjAtributo; }
            set { SetPropertyValue("Cod_ConjAtributo", ref fCod_ConjAtributo, value); }
        }
        /// <summary>
        /// Raw image bytes in an unbounded column; MemberDesignTimeVisibility(true) keeps the
        /// member visible in design-time tools.
        /// </summary>
        [Size(SizeAttribute.Unlimited), MemberDesignTimeVisibility(true)]
        public byte[] Imagen_Producto {
            get { return fImagen_Producto; }
            set { SetPropertyValue("Imagen_Producto", ref fImagen_Producto, value); }
        }
        public int Controlado {
            get { return fControlado; }
            set { SetPropertyValue("Controlado", ref fControlado, value); }
        }
        /// <summary>
        /// Unbounded text unit name, set to "UND" on new records, separate from the 50-character
        /// Cod_UndMedidaProducto code.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string UndMedida {
            get { return fUndMedida; }
            set { SetPropertyValue("UndMedida", ref fUndMedida, value); }
        }
        [Size(SizeAttribute.Unlimited)]
        public string Cod_Impuesto {
            get { return fCod_Impuesto; }
            set { SetPropertyValue("Cod_Impuesto", ref fCod_Impuesto, value); }
        }
        public double Impuesto_EF {
            get { return fImpuesto_EF; }
            set { SetPropertyValue("Impuesto_EF", ref fImpuesto_EF, value); }
        }
        public double Impuesto_EV {
            get { return fImpuesto_EV; }
            set { SetPropertyValue("Impuesto_EV", ref fImpuesto_EV, value); }
        }
        /// <summary>
        /// New records start at -1 here rather than 0.
        /// </summary>
        public int Iva {
            get { return fIva; }
            set { SetPropertyValue("Iva", ref fIva, value); }
        }
        /// <summary>
        /// Writing this, from the UI or from code, also rewrites Precio_Neto through OnChanged, so
        /// a value put into Precio_Neto by hand is lost on the next change to Precio.
        /// </summary>
        public double Precio {
            get { return fPrecio; }
            set { SetPropertyValue("Precio", ref fPrecio, value); }
        }
        /// <summary>
        /// Derived from Precio but still writable; writing it does not change Precio.
        /// </summary>
        public double Precio_Neto {
            get { return fPrecio_Neto; }
            set { SetPropertyValue("Precio_Neto", ref fPrecio_Neto, value); }
        }
        /// <summary>
        /// Writing this rewrites Compra_Neto through OnChanged in the same way that Precio drives
        /// Precio_Neto.
        /// </summary>
        public double Compra {
            get { return fCompra; }
            set { SetPropertyValue("Compra", ref fCompra, value); }
        }
        /// <summary>
        /// Derived from Compra but still writable; writing it does not change Compra.
        /// </summary>
        public double Compra_Neto {
            get { return fCompra_Neto; }
            set { SetPropertyValue("Compra_Neto", ref fCompra_Neto, value); }
        }
        [Size(SizeAttribute.Unlimited)]
        public string Ubicacion {
            get { return fUbicacion; }
            set { SetPropertyValue("Ubicacion", ref fUbicacion, value); }
        }
        /// <summary>
        /// PRE_01 to PRE_05 are independent doubles; OnChanged derives nothing from them and they
        /// start at 0.
        /// </summary>
        public double PRE_01 {
            get { return fPRE_01; }
            set { SetPropertyValue("PRE_01", ref fPRE_01, value); }
        }
        public double PRE_02 {
            get { return fPRE_02; }
            set { SetPropertyValue("PRE_02", ref fPRE_02, value); }
        }
        public double PRE_03 {
            get { return fPRE_03; }
            set { SetPropertyValue("PRE_03", ref fPRE_03, value); }
        }
        public double PRE_04 {
            get { return fPRE_04; }
            set { SetPropertyValue("PRE_04", ref fPRE_04, value); }
        }
        public double PRE_05 {
            get { return fPRE_05; }
            set { SetPropertyValue("PRE_05", ref fPRE_05, value); }
        }
        /// <summary>
        /// XPO needs a reference property to Productos on VEN_RUTA_PRO that carries this same
        /// association name. GetCollection loads the related rows on first access, and with no
        /// setter, items are added or removed through the returned collection.
        /// </summary>
        [Association("VEN_RUTA_PROReferencesProductos")]
        public XPCollection<VEN_RUTA_PRO> VEN_RUTA_PROs {
            get { return GetCollection<VEN_RUTA_PRO>("VEN_RUTA_PROs"); }
        }
        /// <summary>
        /// Same pattern for VEN_RUTA_VTA; the association name must match its counterpart exactly,
        /// or XPO cannot pair the two ends.
        /// </summary>
        [Association("VEN_RUTA_VTAReferencesProductos")]
        public XPCollection<VEN_RUTA_VTA> VEN_RUTA_VTAs {
            get { return GetCollection<VEN_RUTA_VTA>("VEN_RUTA_VTAs"); }
        }
        /// <summary>
        /// Same pattern for VEN_RUTA_DEL; the collection is read-only as a property, but its
        /// contents change through Add and Remove.
        /// </summary>
        [Association("VEN_RUTA_DELReferencesProductos")]
        public XPCollection<VEN_RUTA_DEL> VEN_RUTA_DELs {
            get { return GetCollection<VEN_RUTA_DEL>("VEN_RUTA_DELs"); }
        }
    }
}

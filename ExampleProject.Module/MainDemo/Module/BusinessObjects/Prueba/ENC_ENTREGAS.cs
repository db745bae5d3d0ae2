namespace MainDemo.Module.BusinessObjects.Prueba {
    using System;
    using System.Drawing;
    using DevExpress.Data.Filtering;
    using DevExpress.Persistent.Base;
    using DevExpress.Persistent.Base.General;
    using DevExpress.Persistent.Validation;
    using DevExpress.Xpo;
    using DevExpress.ExpressApp.DC;
    using DevExpress.Utils;
    using DevExpress.Persistent.Base.ReportsV2;
    using DevExpress.Xpo.DB;


    public class ENC_ENTREGAS : XPLiteObject {
        int fID_ENTREGA;
        /// <summary>
        /// The database generates the key on insert, so a new unsaved object holds 0 until it is
        /// committed, and code should not assign it.
        /// </summary>
        [Key(true)]
        public int ID_ENTREGA {
            get { return fID_ENTREGA; }
            set { SetPropertyValue<int>("ID_ENTREGA", ref fID_ENTREGA, value); }
        }
        /// <summary>
        /// XPO stores this enum as its underlying integer, so reordering or inserting members
        /// changes the meaning of rows already saved.
        /// </summary>
        public enum ResultadoEntrega {
            RECEPCION,
            RECEPCION_PARCIAL,
            SIN_MORADORES,
            LLEGADA_FUERA_HORARIO,
            ERROR_DIRECCION,
            DESTINATARIO_RECHAZA,
            CAMBIO_DOMICILIO,
            COMUNA_NO_CORRESPONDE,
            NUMERO_NO_EXISTE,
            PERSONA_NO_EXISTE,
            DEVOLUCION_REMITE,
            OTROS
        }
        ResultadoEntrega fResultado;
        /// <summary>
        /// RECEPCION is the first enum member, so a new record starts with that value.
        /// </summary>
        public ResultadoEntrega Resultado {
            get { return fResultado; }
            set { SetPropertyValue<ResultadoEntrega>("Resultado", ref fResultado, value); }
        }
        byte[] fPhoto;
        /// <summary>
        /// An unlimited size maps to an unlimited-length column, so photos of any size are stored.
        /// </summary>
        [ImageEditor(), Size(SizeAttribute.Unlimited), DevExpress.Xpo.MemberDesignTimeVisibility(true)]
        public byte[] Photo {
            get { return fPhoto; }
            set { SetPropertyValue<byte[]>("Photo", ref fPhoto, value); }
        }

        string fRUT;
        /// <summary>
        /// Size sets the column length to 20 characters, and the setter does not check length, so
        /// longer values go to the database unchanged.
        /// </summary>
        [Size(20)]
        public string RUT {
            get { return fRUT; }
            set { SetPropertyValue<string>("RUT", ref fRUT, value); }
        }
        string fRECIBE;
        [Size(50)]
        public string RECIBE {
            get { return fRECIBE; }
            set { SetPropertyValue<string>("RECIBE", ref fRECIBE, value); }
        }
        string fCOD_ENCOMIENDA;
        [Size(255)]
        public string COD_ENCOMIENDA {
            get { return fCOD_ENCOMIENDA; }
            set { SetPropertyValue<string>("COD_ENCOMIENDA", ref fCOD_ENCOMIENDA, value); }
        }
        byte[] fFIRMA;
        [ImageEditor(), Size(SizeAttribute.Unlimited), DevExpress.Xpo.MemberDesignTimeVisibility(true)]
        public byte[] FIRMA {
            get { return fFIRMA; }
            set { SetPropertyValue<byte[]>("FIRMA", ref fFIRMA, value); }
        }
        string fCOMENTARIO;
        /// <summary>
        /// Unlimited size maps to a large-text column type instead of a fixed-length string.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string COMENTARIO {
            get { return fCOMENTARIO; }
            set { SetPropertyValue<string>("COMENTARIO", ref fCOMENTARIO, value); }
        }
        string fESTADO;
        [Size(10)]
        public string ESTADO {
            get { return fESTADO; }
            set { SetPropertyValue<string>("ESTADO", ref fESTADO, value); }
        }
        /// <summary>
        /// Non-nullable, so an unset value is DateTime.MinValue rather than null.
        /// </summary>
        DateTime fFECHA_RECEPCION;
        public DateTime FECHA_RECEPCION {
            get { return fFECHA_RECEPCION; }
            set { SetPropertyValue<DateTime>("FECHA_RECEPCION", ref fFECHA_RECEPCION, value); }
        }
        bool fCONFORME;
        public bool CONFORME {
            get { return fCONFORME; }
            set { SetPropertyValue<bool>("CONFORME", ref fCONFORME, value); }
        }
        bool fBAJO_PUERTA;
        public bool BAJO_PUERTA {
            get { return fBAJO_PUERTA; }
            set { SetPropertyValue<bool>("BAJO_PUERTA", ref fBAJO_PUERTA, value); }
        }
        bool fTIMBRE;
        public bool TIMBRE
        {
            get { return fTIMBRE; }
            set { SetPropertyValue<bool>("TIMBRE", ref fTIMBRE, value); }
        }
        ENC_ORDEN fCOD_ORDEN;
        /// <summary>
        /// The association name must match the one on the ENC_ORDEN side of this relationship for
        /// XPO to pair the two ends.
        /// </summary>
        [Association("ENC_ENTREGASReferencesENC_ORDEN")]
        public ENC_ORDEN COD_ORDEN {
            get { return fCOD_ORDEN; }
            set { SetPropertyValue<ENC_ORDEN>("COD_ORDEN", ref fCOD_ORDEN, value); }
        }

        /// <summary>
        /// XPO calls this constructor with the session that owns the object, both when creating new
        /// records and when loading existing ones.
        /// </summary>
        public ENC_ENTREGAS(Session session)
            : base(session) {
        }
        /// <summary>
        /// This runs only for newly created objects, not for ones loaded from the database, so
        /// defaults for new records belong here after the base call.
        /// </summary>
        public override void AfterConstruction() {
            base.AfterConstruction();
        }
    }
}

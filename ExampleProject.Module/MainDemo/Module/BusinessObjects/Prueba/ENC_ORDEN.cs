/*
 * Defines a persisted order record whose fields map to table columns through XPO. Every setter
 * goes through SetPropertyValue so the session tracks the change and raises notifications. Two
 * references to ENC_DIR and two child collections link the order to other records by named
 * associations. Three parameterless methods appear as XAF actions that move ESTADO forward:
 * ENTRANSITO to ENTREGAR, ENTREGAR to ENTREGADO, and RETIRAR to RETIRADO. Each action is offered
 * only while ESTADO holds its matching starting value.
 */
using System;
using System.Drawing;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;

namespace MainDemo.Module.BusinessObjects.Prueba {
    /// <summary>
    /// Derives from XPLiteObject, so the table gets no optimistic-locking column and deleting an
    /// order removes its row instead of marking it deleted.
    /// </summary>
    public class ENC_ORDEN : XPLiteObject{
        int fID_ORDEN;
        /// <summary>
        /// Key(true) makes the data layer generate ID_ORDEN when a new order is first saved, so
        /// code creating orders should not assign it.
        /// </summary>
        [Key(true)]
        public int ID_ORDEN {
            get { return fID_ORDEN; }
            // The name string passed to SetPropertyValue must equal the property name, because XPO
            // uses it for change notifications and to mark this member modified; the same rule
            // holds for every setter below.
            set { SetPropertyValue<int>("ID_ORDEN", ref fID_ORDEN, value); }
        }
        string fRUT;
        /// <summary>
        /// Size fixes the column length, here 20 characters, so longer values do not fit the column
        /// when saved.
        /// </summary>
        [Size(20)]
        public string RUT {
            get { return fRUT; }
            set { SetPropertyValue<string>("RUT", ref fRUT, value); }
        }
        string fRAZONSOCIAL;
        [Size(150)]
        public string RAZONSOCIAL {
            get { return fRAZONSOCIAL; }
            set { SetPropertyValue<string>("RAZONSOCIAL", ref fRAZONSOCIAL, value); }
        }
        string fREFERENCIA;
        [Size(150)]
        public string REFERENCIA {
            get { return fREFERENCIA; }
            set { SetPropertyValue<string>("REFERENCIA", ref fREFERENCIA, value); }
        }
        DateTime fFECHA;
        /// <summary>
        /// No default is set, so a new order holds DateTime.MinValue until FECHA is assigned.
        /// </summary>
        public DateTime FECHA {
            get { return fFECHA; }
            set { SetPropertyValue<DateTime>("FECHA", ref fFECHA, value); }
        }
        string fCOD_INTERNO;
        [Size(30)]
        public string COD_INTERNO {
            get { return fCOD_INTERNO; }
            set { SetPropertyValue<string>("COD_INTERNO", ref fCOD_INTERNO, value); }
        }
        string fVIA;
        /// <summary>
        /// Indexed adds a named database index on VIA, and Size(1) limits the column to a single
        /// character.
        /// </summary>
        [Indexed(Name = "iComuna_Orden_VIA")]
        [Size(1)]
        public string VIA {
            get { return fVIA; }
            set { SetPropertyValue<string>("VIA", ref fVIA, value); }
        }
        /// <summary>
        /// Owner, and RETIRA, ENTREGA and RETIRO_AGENCIA below, are plain Guid columns with no
        /// association, so XPO stores the value but never loads or checks a referenced record.
        /// </summary>
        Guid fOwner;
        public Guid Owner {
            get { return fOwner; }
            set { SetPropertyValue<Guid>("Owner", ref fOwner, value); }
        }
        bool fEXPRESO;
        public bool EXPRESO {
            get { return fEXPRESO; }
            set { SetPropertyValue<bool>("EXPRESO", ref fEXPRESO, value); }
        }
        bool fPORPAGAR;
        public bool PORPAGAR {
            get { return fPORPAGAR; }
            set { SetPropertyValue<bool>("PORPAGAR", ref fPORPAGAR, value); }
        }
        /// <summary>
        /// FLETE, CORTEGUIA, SEGURO, OTROS, TOTAL and DESCUENTO are whole-number amounts; nothing
        /// in this class derives TOTAL from the others, so whoever sets them must keep them
        /// consistent.
        /// </summary>
        int fFLETE;
        public int FLETE {
            get { return fFLETE; }
            set { SetPropertyValue<int>("FLETE", ref fFLETE, value); }
        }
        int fCORTEGUIA;
        public int CORTEGUIA {
            get { return fCORTEGUIA; }
            set { SetPropertyValue<int>("CORTEGUIA", ref fCORTEGUIA, value); }
        }
        int fSEGURO;
        public int SEGURO {
            get { return fSEGURO; }
            set { SetPropertyValue<int>("SEGURO", ref fSEGURO, value); }
        }
        int fOTROS;
        public int OTROS {
            get { return fOTROS; }
            set { SetPropertyValue<int>("OTROS", ref fOTROS, value); }
        }
        int fTOTAL;
        public int TOTAL {
            get { return fTOTAL; }
            set { SetPropertyValue<int>("TOTAL", ref fTOTAL, value); }
        }
        int fDESCUENTO;
        public int DESCUENTO {
            get { return fDESCUENTO; }
            set { SetPropertyValue<int>("DESCUENTO", ref fDESCUENTO, value); }
        }
        int fCARGA_CANT;
        public int CARGA_CANT {
            get { return fCARGA_CANT; }
            set { SetPropertyValue<int>("CARGA_CANT", ref fCARGA_CANT, value); }
        }
        /// <summary>
        /// Cargo measurements are doubles with no unit or range check here, and CARGA_VOLUMEN is
        /// stored as given rather than computed from CARGA_ANCHO, CARGA_LARGO and CARGA_ALTO.
        /// </summary>
        double fCARGA_PESO;
        public double CARGA_PESO {
            get { return fCARGA_PESO; }
            set { SetPropertyValue<double>("CARGA_PESO", ref fCARGA_PESO, value); }
        }
        double fCARGA_VOLUMEN;
        public double CARGA_VOLUMEN {
            get { return fCARGA_VOLUMEN; }
            set { SetPropertyValue<double>("CARGA_VOLUMEN", ref fCARGA_VOLUMEN, value); }
        }
        double fCARGA_ANCHO;
        public double CARGA_ANCHO {
            get { return fCARGA_ANCHO; }
            set { SetPropertyValue<double>("CARGA_ANCHO", ref fCARGA_ANCHO, value); }
        }
        double fCARGA_LARGO;
        public double CARGA_LARGO {
            get { return fCARGA_LARGO; }
            set { SetPropertyValue<double>("CARGA_LARGO", ref fCARGA_LARGO, value); }
        }
        double fCARGA_ALTO;
        public double CARGA_ALTO {
            get { return fCARGA_ALTO; }
            set { SetPropertyValue<double>("CARGA_ALTO", ref fCARGA_ALTO, value); }
        }
        double fSOBRE_PESO;
        public double SOBRE_PESO {
            get { return fSOBRE_PESO; }
            set { SetPropertyValue<double>("SOBRE_PESO", ref fSOBRE_PESO, value); }
        }
        int fSOBRE_CANTIDAD;
        public int SOBRE_CANTIDAD {
            get { return fSOBRE_CANTIDAD; }
            set { SetPropertyValue<int>("SOBRE_CANTIDAD", ref fSOBRE_CANTIDAD, value); }
        }
        int fVALIJA_CANTIDAD;
        public int VALIJA_CANTIDAD {
            get { return fVALIJA_CANTIDAD; }
            set { SetPropertyValue<int>("VALIJA_CANTIDAD", ref fVALIJA_CANTIDAD, value); }
        }
        double fVALIJA_PESO;
        public double VALIJA_PESO {
            get { return fVALIJA_PESO; }
            set { SetPropertyValue<double>("VALIJA_PESO", ref fVALIJA_PESO, value); }
        }
        string fEMISOR;
        [Size(255)]
        public string EMISOR {
            get { return fEMISOR; }
            set { SetPropertyValue<string>("EMISOR", ref fEMISOR, value); }
        }
        string fRECEPTOR;
        [Size(255)]
        public string RECEPTOR {
            get { return fRECEPTOR; }
            set { SetPropertyValue<string>("RECEPTOR", ref fRECEPTOR, value); }
        }
        string fESTADO;
        /// <summary>
        /// ESTADO has no Size attribute, so it takes XPO's default string length; the actions below
        /// compare it with exact uppercase literals, so any other spelling leaves no action
        /// available.
        /// </summary>
        public string ESTADO {
            get { return fESTADO; }
            set { SetPropertyValue<string>("ESTADO", ref fESTADO, value); }
        }
        string fFORMADEPAGO;
        [Size(50)]
        public string FORMADEPAGO {
            get { return fFORMADEPAGO; }
            set { SetPropertyValue<string>("FORMADEPAGO", ref fFORMADEPAGO, value); }
        }
        string fESTADOPAGO;
        [Size(50)]
        public string ESTADOPAGO {
            get { return fESTADOPAGO; }
            set { SetPropertyValue<string>("ESTADOPAGO", ref fESTADOPAGO, value); }
        }
        string fDIRECCION_E;
        [Size(150)]
        public string DIRECCION_E {
            get { return fDIRECCION_E; }
            set { SetPropertyValue<string>("DIRECCION_E", ref fDIRECCION_E, value); }
        }
        string fDIRECCION_R;
        [Size(150)]
        public string DIRECCION_R {
            get { return fDIRECCION_R; }
            set { SetPropertyValue<string>("DIRECCION_R", ref fDIRECCION_R, value); }
        }
        ENC_DIR fCOMUNA_E;
        /// <summary>
        /// COMUNA_E and COMUNA_R both point at ENC_DIR but use different association names, which
        /// keeps the two links separate; each name must match the opposite end declared on ENC_DIR.
        /// </summary>
        [Indexed(Name = "iComuna_Orden_E")]
        [Association("ENC_ORDENReferencesENC_DIR")]
        [Size(10)]
        public ENC_DIR COMUNA_E {
            get { return fCOMUNA_E; }
            set { SetPropertyValue<ENC_DIR>("COMUNA_E", ref fCOMUNA_E, value); }
        }
        ENC_DIR fCOMUNA_R;
        [Indexed(Name = "iComuna_Orden_R")]
        [Association("ENC_ORDENReferencesENC_DIR1")]
        [Size(10)]
        public ENC_DIR COMUNA_R {
            get { return fCOMUNA_R; }
            set { SetPropertyValue<ENC_DIR>("COMUNA_R", ref fCOMUNA_R, value); }
        }
        string fFONO_E;
        [Size(50)]
        public string FONO_E {
            get { return fFONO_E; }
            set { SetPropertyValue<string>("FONO_E", ref fFONO_E, value); }
        }
        string fFONO_R;
        [Size(50)]
        public string FONO_R {
            get { return fFONO_R; }
            set { SetPropertyValue<string>("FONO_R", ref fFONO_R, value); }
        }
        int fCod_Empresa_Orden;
        /// <summary>
        /// Cod_Empresa_Orden and Cod_Contacto_Orden are indexed integer codes, not references, so
        /// queries on them use the index but no related object is loaded.
        /// </summary>
        [Indexed(Name = "in_Orden_Clientes")]
        public int Cod_Empresa_Orden {
            get { return fCod_Empresa_Orden; }
            set { SetPropertyValue<int>("Cod_Empresa_Orden", ref fCod_Empresa_Orden, value); }
        }
        int fCod_Contacto_Orden;
        [Indexed(Name = "in_Contacto_Orden")]
        public int Cod_Contacto_Orden {
            get { return fCod_Contacto_Orden; }
            set { SetPropertyValue<int>("Cod_Contacto_Orden", ref fCod_Contacto_Orden, value); }
        }
        Guid fRETIRA;
        public Guid RETIRA {
            get { return fRETIRA; }
            set { SetPropertyValue<Guid>("RETIRA", ref fRETIRA, value); }
        }
        Guid fENTREGA;
        public Guid ENTREGA {
            get { return fENTREGA; }
            set { SetPropertyValue<Guid>("ENTREGA", ref fENTREGA, value); }
        }
        Guid fRETIRO_AGENCIA;
        public Guid RETIRO_AGENCIA {
            get { return fRETIRO_AGENCIA; }
            set { SetPropertyValue<Guid>("RETIRO_AGENCIA", ref fRETIRO_AGENCIA, value); }
        }
        /// <summary>
        /// Stored as raw bytes in an unlimited-size column; ImageEditor makes XAF display and edit
        /// it as a picture, and MemberDesignTimeVisibility keeps it visible in the designer.
        /// </summary>
        byte[] fPhoto;
        //Variable que contiene la imagen de la foto del paquete
        [Size(SizeAttribute.Unlimited)]
        [ImageEditor]
        [MemberDesignTimeVisibility(true)]
        public byte[] Photo
        {
            get { return fPhoto; }
            // The generic type argument is inferred here from the byte array field.
            set { SetPropertyValue("Photo", ref fPhoto, value); }
        }

        /// <summary>
        /// XPO calls this constructor with the session both when creating and when loading an
        /// order, so it must stay free of logic meant only for new records.
        /// </summary>
        public ENC_ORDEN(Session session)
            : base(session) {
        }
        public override void AfterConstruction()
        {
            // AfterConstruction runs only for newly created orders, not loaded ones, so defaults
            // for new orders belong after this base call.
            base.AfterConstruction();
        }

        //Accion para cambiar estado de encomienda a retirado
        [Action(Caption = "Retirado", ConfirmationMessage = "Ha retirado la Orden?", TargetObjectsCriteria = "[ESTADO] = 'RETIRAR'")]
        public void Retirado()
        {
            // TargetObjectsCriteria enables this action only for orders whose ESTADO is RETIRAR,
            // and the user confirms first; the method itself does not check the state, so calling
            // it from code sets RETIRADO from any state.
            ESTADO = "RETIRADO";
        }

        //Accion para cambiar estado de encomienda a entregado
        [Action(Caption = "Entregado", ConfirmationMessage = "Ha entregado la Orden?", TargetObjectsCriteria = "[ESTADO] = 'ENTREGAR'")]
        public void Entregado()
        {
            // Reached from ENTREGAR, which Arribado sets, so delivery takes two confirmed steps:
            // Arribado, then Entregado.
            ESTADO = "ENTREGADO";
        }

        //Accion para cambiar estado de encomienda a entregar
        [Action(Caption = "Arribado", ConfirmationMessage = "Ha Arribado la Orden?", TargetObjectsCriteria = "[ESTADO] = 'ENTRANSITO'")]
        public void Arribado()
        {
            // Unlike the other two actions, the new value differs from the caption: arrival moves
            // the order from ENTRANSITO to ENTREGAR, which then enables Entregado.
            ESTADO = "ENTREGAR";
        }


        /// <summary>
        /// The association name must match the one declared on the ENC_ENCOMIENDA side, and the
        /// string given to GetCollection must equal this property's name.
        /// </summary>
        [Association("ENC_ENCOMIENDAReferencesENC_ORDEN")]
        public XPCollection<ENC_ENCOMIENDA> ENC_ENCOMIENDAs
        {
            // GetCollection loads the related records lazily; adding an item to this collection
            // links it to this order through the association.
            get { return GetCollection<ENC_ENCOMIENDA>("ENC_ENCOMIENDAs"); }
        }
        /// <summary>
        /// Same pattern for ENC_ENTREGAS, with its own association name, so delivery records and
        /// ENC_ENCOMIENDA records stay in separate collections.
        /// </summary>
        [Association("ENC_ENTREGASReferencesENC_ORDEN")]
        public XPCollection<ENC_ENTREGAS> ENC_ENTREGASs
        {
            get { return GetCollection<ENC_ENTREGAS>("ENC_ENTREGASs"); }
        }
    }

}

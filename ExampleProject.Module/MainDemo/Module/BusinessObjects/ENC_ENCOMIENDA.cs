/*
 * Maps one item that belongs to an ENC_ORDEN, with a one-character ENC_BULTOS type and a free-text
 * ESTADO. Two UI actions move ESTADO forward: Apartar turns RETIRAR into RETIRADO, and Repartir
 * turns ENTREGAR into ENTREGADO. Each action is offered only for objects already in its source
 * state.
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
using DevExpress.ExpressApp.ConditionalAppearance;
using MainDemo.Module.BusinessObjects.Prueba;

namespace MainDemo.Module.BusinessObjects
{
    public class ENC_ENCOMIENDA : XPLiteObject
    {
        int fID_ENCOMIENDA;
        string fCOD_PROPIO;
        string fESTADO;
        ENC_ORDEN fCod_Orden;
        string fDescripcion;
        ENC_BULTOS fTIPO;
        public ENC_ENCOMIENDA (Session session) : base(session) { }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
        /// <summary>
        /// Key(true) lets the persistence layer generate ID_ENCOMIENDA on insert, so a new object
        /// holds 0 here until it is saved.
        /// </summary>
        [Key(true)]
        public int ID_ENCOMIENDA
        {
            get
            {
                return fID_ENCOMIENDA;
            }
            set 
            {
                SetPropertyValue("ID_ENCOMIENDA", ref fID_ENCOMIENDA, value);
            }
        }
        public string COD_PROPIO
        {
            get { return fCOD_PROPIO; }
            set { SetPropertyValue("COD_PROPIO", ref fCOD_PROPIO, value); }
        }
        public string ESTADO
        {
            get { return fESTADO; }
            set { SetPropertyValue("ESTADO", ref fESTADO, value); }
        }
        [Association("ENC_ENCOMIENDAReferencesENC_ORDEN")]
        public ENC_ORDEN Cod_Orden
        {
            get { return fCod_Orden; }
            set { SetPropertyValue("Cod_Orden", ref fCod_Orden, value); }
        }
        [Size(50)]
        public string Descripcion
        {
            get { return fDescripcion; }
            set { SetPropertyValue("Descripcion", ref fDescripcion, value); }
        }
        /// <summary>
        /// Size(1) sets the foreign-key column to one character, matching the ENC_BULTOS.ID_BULTO
        /// key.
        /// </summary>
        [Size(1)]
        [Association("ENC_ENCOMIENDAReferencesENC_BULTOS")]
        public ENC_BULTOS TIPO
        {
            get { return fTIPO; }
            set { SetPropertyValue("TIPO", ref fTIPO, value); }
        }
        /// <summary>
        /// TargetObjectsCriteria limits the action to objects whose ESTADO is 'RETIRAR'. The method
        /// rewrites only this object's ESTADO; it does not change Cod_Orden or the other items of
        /// that order.
        /// </summary>
        [Action(Caption = "Apartar", ConfirmationMessage = "Al apartar todos las encomiendas quedara la orden como retirada", TargetObjectsCriteria = "[ESTADO] = 'RETIRAR'")]
        public void Apartar()
        {
            this.ESTADO = "RETIRADO";
        }
        /// <summary>
        /// Same pattern for delivery: ENTREGAR becomes ENTREGADO, and the change again stays on
        /// this single object.
        /// </summary>
        [Action(Caption = "Repartir", ConfirmationMessage = "Al Repatir todos las encomiendas quedara la orden como entregada", TargetObjectsCriteria = "[ESTADO] = 'ENTREGAR'")]
        public void Repartir()
        {
            this.ESTADO = "ENTREGADO";
        }
    }
}

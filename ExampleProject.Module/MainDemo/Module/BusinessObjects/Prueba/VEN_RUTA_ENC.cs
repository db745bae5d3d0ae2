/*
 * Persists a VEN_RUTA_ENC record with a date, a VENDEDOR user, a RUTA group and a VEHICULO, plus
 * notes, an ESTADO string, and collections of VEN_RUTA_CLI and VEN_RUTA_PRO rows. New records
 * start in INGRESO with the current date. Three actions each move ESTADO one step forward, from
 * INGRESO to ENRUTA to TERMINADO to APROBADO. Each action is offered only for records in the step
 * before it. Validation blocks saving until VENDEDOR, RUTA and VEHICULO are filled.
 */
using System;
using DevExpress.ExpressApp;
using DevExpress.Xpo;
using DevExpress.ExpressApp.DC;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Persistent.Validation;
using DevExpress.Persistent.BaseImpl.PermissionPolicy;

namespace MainDemo.Module.BusinessObjects.Prueba
{
    [VisibleInReports] // This class is available in any report.
    public class VEN_RUTA_ENC : XPLiteObject
    {
        private int fID_VEN_RUTA_ENC;
        private string fCORRELATIVO;
        private DateTime fFECHA;
        private DevExpress.Persistent.BaseImpl.PermissionPolicy.PermissionPolicyUser fVENDEDOR;
        private GEN_GRUPO_ENTIDAD fRUTA;
        private string fOBSERVACIONES;
        private string fESTADO;

        /// <summary>
        /// The criteria compare ESTADO to exact literals, so a status written with any other
        /// spelling leaves the record with no action available.
        /// </summary>
        [Action(Caption = "EnRuta", TargetObjectsCriteria = "[ESTADO] = 'INGRESO'")]
        public void EnRuta()
        {
            ESTADO = "ENRUTA";
        }

        /// <summary>
        /// No action moves a record backward. Going back requires editing ESTADO directly.
        /// </summary>
        [Action(Caption = "Terminado", TargetObjectsCriteria = "[ESTADO] = 'ENRUTA'")]
        public void Cerrado()
        {
            ESTADO = "TERMINADO";
        }
        [Action(Caption = "Aprobado", TargetObjectsCriteria = "[ESTADO] = 'TERMINADO'")]
        public void APROBADO()
        {
            ESTADO = "APROBADO";
        }
        public VEN_RUTA_ENC(Session session) : base(session) { } //constructor + base.Session

        /// <summary>
        /// Runs only for new objects. The FECHA and ESTADO set here are where the action chain
        /// begins.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            FECHA = DateTime.Now;
            ESTADO = "INGRESO";
            try
            {
                // The id shown before the first save is the current maximum plus one. The key is
                // generated, so the database gives each sheet its own id when it is saved.
                int id = Convert.ToInt32(Session.ExecuteScalar("SELECT Max(ID_VEN_RUTA_ENC) FROM [VEN_RUTA_ENC]"));
                // With a current maximum of 57, the new record shows 58.
                ID_VEN_RUTA_ENC = id + 1;
            }
            catch (Exception)
            {
                // Reached when the query or the conversion throws, in which case the record shows
                // 1000.
                ID_VEN_RUTA_ENC = 1000;
            }
        }
        [Key(true)]
        public int ID_VEN_RUTA_ENC
        {
            get { return fID_VEN_RUTA_ENC; }
            set { SetPropertyValue<int>("ID_VEN_RUTA_ENC", ref fID_VEN_RUTA_ENC, value); }
        }
        [Size(20)]
        public string CORRELATIVO
        {
            get { return fCORRELATIVO; }
            set { SetPropertyValue<string>("CORRELATIVO", ref fCORRELATIVO, value); }
        }
        public DateTime FECHA
        {
            get { return fFECHA; }
            set { SetPropertyValue<DateTime>("FECHA", ref fFECHA, value); }
        }
        /// <summary>
        /// The index is named FK_RUTAENC_VENDEDOR. The rule rejects a save while VENDEDOR is null
        /// and shows the given message.
        /// </summary>
        [Indexed(Name = "FK_RUTAENC_VENDEDOR"), RuleRequiredField("RF_VENDEDOR", DefaultContexts.Save, "Debe ingresar un Vendedor")]
        public DevExpress.Persistent.BaseImpl.PermissionPolicy.PermissionPolicyUser VENDEDOR
        {
            get { return fVENDEDOR; }
            set { SetPropertyValue<DevExpress.Persistent.BaseImpl.PermissionPolicy.PermissionPolicyUser>("VENDEDOR", ref fVENDEDOR, value); }
        }

        /// <summary>
        /// The association name links RUTA to GEN_GRUPO_ENTIDAD. Saving fails with the given
        /// message while RUTA is null.
        /// </summary>
        [Association("FK_RUTAENC_RUTA"), RuleRequiredField("RF_VEN_RUTA", DefaultContexts.Save, "Debe ingresar una Ruta")]
        public GEN_GRUPO_ENTIDAD RUTA
        {
            get { return fRUTA; }
            set { SetPropertyValue<GEN_GRUPO_ENTIDAD>("RUTA", ref fRUTA, value); }
        }
        [Size(255)]
        public string OBSERVACIONES
        {
            get { return fOBSERVACIONES; }
            set { SetPropertyValue<string>("OBSERVACIONES", ref fOBSERVACIONES, value); }
        }
        /// <summary>
        /// Holds one of the four literals written by AfterConstruction and the actions, in a column
        /// of at most 50 characters.
        /// </summary>
        [Size(50)]
        public string ESTADO
        {
            get { return fESTADO; }
            set { SetPropertyValue<string>("ESTADO", ref fESTADO, value); }
        }
        /// <summary>
        /// Other end of VEN_RUTA_CLI.COD_RUTA_ENC. Each row in it carries its own VENDIDO and
        /// billing flags.
        /// </summary>
        [Association("VEN_RUTA_CLIReferencesVEN_RUTA_ENC")]
        public XPCollection<VEN_RUTA_CLI> VEN_RUTA_CLIs
        {
            get { return GetCollection<VEN_RUTA_CLI>("VEN_RUTA_CLIs"); }
        }
        private dbo_CCosto fVEHICULO;
        /// <summary>
        /// Saving fails with the given message while VEHICULO is null.
        /// </summary>
        [Association("VEN_RUTA_ENCReferencesdbo_CCosto"), Size(15), RuleRequiredField("RF_VEN_VEHICULO", DefaultContexts.Save, "Debe ingresar un Vehiculo")]
        public dbo_CCosto VEHICULO
        {
            get { return fVEHICULO; }
            set { SetPropertyValue<dbo_CCosto>("VEHICULO", ref fVEHICULO, value); }
        }



        /// <summary>
        /// Other end of VEN_RUTA_PRO.COD_RUTA_ENC_PRO. Rows created for it get their displayed id
        /// from VEN_RUTA_PRO.AfterConstruction.
        /// </summary>
        [Association("VEN_RUTA_PROReferencesVEN_RUTA_ENC")]
        public XPCollection<VEN_RUTA_PRO> VEN_RUTA_PROs
        {
            get { return GetCollection<VEN_RUTA_PRO>("VEN_RUTA_PROs"); }
        }
    }
}

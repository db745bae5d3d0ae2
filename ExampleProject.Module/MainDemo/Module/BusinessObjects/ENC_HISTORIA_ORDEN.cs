/*
 * Maps a history record with a generated key, a timestamp, a state text, a user Guid, contact and
 * address texts, and two flags. It declares no reference or association to any other class, so the
 * persistence layer keeps no link from a record to an order or to a user object.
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

namespace MainDemo.Module.BusinessObjects
{
    public class ENC_HISTORIA_ORDEN : XPLiteObject
    {
        int fID_HISTORIA;
        DateTime fHIS_FECHA;
        string fHIS_ESTADO;
        Guid fHIS_USER;
        bool fHIS_REALIZADO;
        string fHIS_CONTACTO;
        string fHIS_DIRECCION;
        bool fHIS_WEB;
        public ENC_HISTORIA_ORDEN (Session session) : base(session) { }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
        /// <summary>
        /// Key(true) makes the key generated on insert, so a new record holds 0 here until it is
        /// saved.
        /// </summary>
        [Key(true)]
        public int ID_HISTORIA
        {
            get
            {
                return fID_HISTORIA;
            }
            set 
            {
                SetPropertyValue("ID_HISTORIA", ref fID_HISTORIA, value);
            }
        }
        /// <summary>
        /// HIS_FECHA is not filled in AfterConstruction, so a new record starts at
        /// DateTime.MinValue unless the caller sets it.
        /// </summary>
        public DateTime HIS_FECHA
        {
            get { return fHIS_FECHA; }
            set { SetPropertyValue("HIS_FECHA", ref fHIS_FECHA, value); }
        }
        public string HIS_ESTADO
        {
            get { return fHIS_ESTADO; }
            set { SetPropertyValue("HIS_ESTADO", ref fHIS_ESTADO, value); }
        }
        /// <summary>
        /// The user is stored as a bare Guid rather than a reference, so no foreign key checks that
        /// it names an existing user. A new record holds Guid.Empty here until it is set.
        /// </summary>
        public Guid HIS_USER
        {
            get { return fHIS_USER; }
            set { SetPropertyValue("HIS_USER", ref fHIS_USER, value); }
        }
        public bool HIS_REALIZADO
        {
            get { return fHIS_REALIZADO; }
            set { SetPropertyValue("HIS_REALIZADO", ref fHIS_REALIZADO, value); }
        }
        public string HIS_CONTACTO
        {
            get { return fHIS_CONTACTO; }
            set { SetPropertyValue("HIS_CONTACTO", ref fHIS_CONTACTO, value); }
        }
        [Size(150)]
        public string HIS_DIRECCION
        {
            get { return fHIS_DIRECCION; }
            set { SetPropertyValue("HIS_DIRECCION", ref fHIS_DIRECCION, value); }
        }
        public bool HIS_WEB
        {
            get { return fHIS_WEB; }
            set { SetPropertyValue("HIS_WEB", ref fHIS_WEB, value); }
        }
    }
}

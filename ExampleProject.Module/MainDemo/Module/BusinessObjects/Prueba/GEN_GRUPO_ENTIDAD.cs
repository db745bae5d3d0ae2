/*
 * Defines a persisted entity-group record with a generated Guid key and a name of up to 50
 * characters. It also exposes the VEN_RUTA_ENC records linked to it through the FK_RUTAENC_RUTA
 * association.
 */
using System;
using System.Drawing;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;

namespace MainDemo.Module.BusinessObjects.Prueba {
    public class GEN_GRUPO_ENTIDAD : XPLiteObject{
        Guid fID_GRUPO_ENTIDAD;
        /// <summary>
        /// Key(true) on a Guid makes XPO generate the key for new groups, so it need not be
        /// assigned.
        /// </summary>
        [Key(true)]
        public Guid ID_GRUPO_ENTIDAD {
            get { return fID_GRUPO_ENTIDAD; }
            set { SetPropertyValue<Guid>("ID_GRUPO_ENTIDAD", ref fID_GRUPO_ENTIDAD, value); }
        }
        string fGRUPO_ENTIDAD;
        [Size(50)]
        public string GRUPO_ENTIDAD {
            get { return fGRUPO_ENTIDAD; }
            set { SetPropertyValue<string>("GRUPO_ENTIDAD", ref fGRUPO_ENTIDAD, value); }
        }

        public GEN_GRUPO_ENTIDAD(Session session)
            : base(session) {
        }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }

        [Association("FK_RUTAENC_RUTA")]
        public XPCollection<VEN_RUTA_ENC> VEN_RUTA_ENCCollection
        {
            get 
            { 
                // The association name must match the VEN_RUTA_ENC side; records load lazily on
                // first access.
                return GetCollection<VEN_RUTA_ENC>("VEN_RUTA_ENCCollection"); 
            }
        }
    }

}

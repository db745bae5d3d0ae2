/*
 * These tests drive the application through its text shell with TestApplication, which builds the
 * application on a fresh SQLite file for each test. Run joins the commands with newlines, feeds
 * them in, and returns only the non-empty printed lines, so "set" and "open" add nothing unless
 * they fail. Some tests first commit data through a separate object space, which the shell can see
 * because both use the same database. Two Run calls in one test share the same application and
 * file.
 */
using System;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Xpo;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Persistent.BaseImpl.PermissionPolicy;
using MainDemo.Module.BusinessObjects.Prueba;
using MySolution.Module.Mobile;
using Xunit;

namespace ExampleProject.Tests {
    // The application driven through its command shell, as a user drives it.
    public class ShellTests {
        [Fact]
        public void StartCreatesTheTablesSeedsOneVoucherAndListsASavedProduct() {
            using TestApplication test = new TestApplication();
            // This sets up a second application on the same file and discards it, while Run still
            // uses the first. The single ReportDataV2 line then shows that the second setup added
            // no duplicate voucher.
            test.Start();
            string[] output = test.Run("new Productos", "set CodigoProducto P1", "set Precio 119", "save", "list Productos", "list ReportDataV2");

            Assert.Equal("Saved.", output[0]);
            Assert.StartsWith("P1: CodEmpresa=1, CodSucursal=1, TipoProducto=PRODUCTO", output[1]);
            Assert.Contains("Precio=119, Precio_Neto=100", output[1]);
            // Skip(2) passes over "Saved." and the product line, so the report listing must be
            // exactly one line.
            Assert.EndsWith("DisplayName=Voucher, DataTypeName=" + typeof(VEN_RUTA_CLI).FullName, Assert.Single(output.Skip(2)));
            XPObjectSpace objectSpace = (XPObjectSpace)test.NewObjectSpace();
            // The cast gives access to the Session so raw SQL can be run. SQLite returns COUNT as
            // a 64-bit integer, which is why 19L is compared rather than 19.
            Assert.Equal(19L, objectSpace.Session.ExecuteScalar("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table'"));
        }

        [Fact]
        public void OrderActionsAreOfferedOnlyInTheirStateAndSaved() {
            using TestApplication test = new TestApplication();
            // Arribado is refused while ESTADO is RETIRAR, but Retirado runs. After reopening with
            // ENTRANSITO, Entregado is refused until Arribado has run, and the final listing shows
            // ENTREGADO.
            string[] output = test.Run("new ENC_ORDEN", "set ESTADO RETIRAR", "do Arribado", "do Retirado", "save", "list ENC_ORDEN",
                "open ENC_ORDEN 1", "set ESTADO ENTRANSITO", "do Entregado", "do Arribado", "do Entregado", "save", "list ENC_ORDEN");

            Assert.Equal(new[] {
                "Error: The action Arribado is not available.", "Ha retirado la Orden?", "Saved.", "1: ESTADO=RETIRADO",
                "Error: The action Entregado is not available.", "Ha Arribado la Orden?", "Ha entregado la Orden?", "Saved.", "1: ESTADO=ENTREGADO" }, output);
        }

        [Fact]
        public void ParcelActionsSetOnlyThatParcelsState() {
            using TestApplication test = new TestApplication();
            // The second "new" creates record 2. The listing proves that each action changed only
            // its own record.
            string[] output = test.Run("new ENC_ENCOMIENDA", "set ESTADO RETIRAR", "do Repartir", "do Apartar", "save",
                "new ENC_ENCOMIENDA", "set ESTADO ENTREGAR", "do Apartar", "do Repartir", "save", "list ENC_ENCOMIENDA");

            Assert.Equal(new[] {
                "Error: The action Repartir is not available.", "Al apartar todos las encomiendas quedara la orden como retirada", "Saved.",
                "Error: The action Apartar is not available.", "Al Repatir todos las encomiendas quedara la orden como entregada", "Saved.",
                "1: ESTADO=RETIRADO", "2: ESTADO=ENTREGADO" }, output);
        }

        [Fact]
        public void RouteSheetNeedsSellerRouteAndVehicleAndGoesThroughItsSteps() {
            using TestApplication test = new TestApplication();
            IObjectSpace objectSpace = test.NewObjectSpace();
            PermissionPolicyUser seller = objectSpace.CreateObject<PermissionPolicyUser>();
            GEN_GRUPO_ENTIDAD route = objectSpace.CreateObject<GEN_GRUPO_ENTIDAD>();
            objectSpace.CreateObject<dbo_CCosto>().CODIGO = "CAM01";
            // The commit assigns the keys that the commands below read from seller.Oid and
            // route.ID_GRUPO_ENTIDAD.
            objectSpace.CommitChanges();

            // The first save fails with three errors, so the list prints nothing. Among the
            // actions, only EnRuta, then Terminado, then Aprobado is accepted, because the
            // expected errors are the first Terminado and the first Aprobado.
            string[] output = test.Run("new VEN_RUTA_ENC", "save", "list VEN_RUTA_ENC", "set VENDEDOR " + seller.Oid, "set RUTA " + route.ID_GRUPO_ENTIDAD,
                "set VEHICULO CAM01", "do Terminado", "do EnRuta", "do Aprobado", "do Terminado", "do Aprobado", "save", "list VEN_RUTA_ENC");

            Assert.Equal(new[] {
                "Error: Debe ingresar un Vendedor", "Error: Debe ingresar una Ruta", "Error: Debe ingresar un Vehiculo",
                "Error: The action Terminado is not available.", "Error: The action Aprobado is not available.", "Saved." }, output[..^1]);
            // The new sheet's FECHA defaults to today, printed as yyyy-MM-dd.
            Assert.StartsWith("1: FECHA=" + DateTime.Today.ToString("yyyy-MM-dd"), output[^1]);
            Assert.EndsWith("RUTA=" + route.ID_GRUPO_ENTIDAD + ", ESTADO=APROBADO, VEHICULO=CAM01", output[^1]);
        }

        [Fact]
        public void DeliveryIsSavedWithResultRecepcion() {
            using TestApplication test = new TestApplication();
            string[] output = test.Run("new ENC_ENTREGAS", "set RECIBE Ana", "set Resultado RECEPCION", "save", "list ENC_ENTREGAS");

            // The listing shows only RECIBE, so this checks that a save with Resultado RECEPCION
            // succeeds, not the stored result.
            Assert.Equal(new[] { "Saved.", "1: RECIBE=Ana" }, output);
        }

        [Fact]
        public void SaleLineNeedsAQuantityAndADiscountFromZeroToFive() {
            using TestApplication test = new TestApplication();
            // Stop 1 is saved first so the sale line can point to it. Quantity 0 fails, discount 6
            // fails, and 5 passes, so the upper bound is inclusive.
            string[] output = test.Run("new VEN_RUTA_CLI", "set ID_VEN_RUTA_CLI 1", "save", "new VEN_RUTA_VTA", "set COD_CLI_VTA 1", "set CANTIDAD 0", "save",
                "set CANTIDAD 2", "set DESCUENTO 6", "save", "set DESCUENTO 5", "save");

            Assert.Equal(new[] { "Saved.", "Error: Debe ingresar un valor", "Error: DESCUENTO must be from 0 to 5.", "Saved." }, output);
        }

        [Fact]
        public void FacturarLocksThePaymentAndHidesTheLines() {
            using TestApplication test = new TestApplication();
            string[] before = test.Run("new VEN_RUTA_CLI", "set ID_VEN_RUTA_CLI 1", "save", "show");
            // This reopens the stop saved by the first Run. The rejected set leaves MEDIOPAGO at
            // 0.
            string[] after = test.Run("open VEN_RUTA_CLI 1", "do Facturar", "set MEDIOPAGO CHEQUE", "save", "show");

            // "show" prints each property indented by two spaces, and its last line names the
            // available actions.
            Assert.Contains("  VEN_RUTA_VTAs: ", before);
            Assert.Contains("  MEDIOPAGO: 0", before);
            Assert.Contains("Facturar", before[^1]);
            // after[3] is the header that "show" prints.
            Assert.Equal(new[] { "Desea Facturar y cerrar la venta?", "Error: MEDIOPAGO is read-only.", "Saved.", "VEN_RUTA_CLI 1" }, after[..4]);
            Assert.Contains("  VISITADO: True (read-only)", after);
            Assert.Contains("  FACTURADA: True (read-only)", after);
            Assert.Contains("  MEDIOPAGO: 0 (read-only)", after);
            Assert.DoesNotContain(after, line => line.Contains("VEN_RUTA_VTAs"));
            Assert.DoesNotContain("Facturar", after[^1]);
        }

        [Fact]
        public void VoucherPreviewsTheOpenStopAlone() {
            using TestApplication test = new TestApplication();
            IObjectSpace objectSpace = test.NewObjectSpace();
            for(int id = 1; id <= 3; id++) {
                objectSpace.CreateObject<VEN_RUTA_CLI>().ID_VEN_RUTA_CLI = id;
            }
            objectSpace.CommitChanges();
            Guid voucher = test.Find<ReportDataV2>("DisplayName", "Voucher").Oid;

            // Voucher filters the report to the open stop, so only row 2 appears. Opening the
            // report directly lists all three stops.
            string[] output = test.Run("open VEN_RUTA_CLI 2", "do Voucher", "open ReportDataV2 " + voucher);

            Assert.Equal(new[] { "Report Voucher (VEN_RUTA_CLI) where [ID_VEN_RUTA_CLI] = 2", "2: ", "Report Voucher (VEN_RUTA_CLI)", "1: ", "2: ", "3: " }, output);
            // Without a stored Voucher the stop still opens, and the action shows nothing.
            objectSpace.FindObject<ReportDataV2>(CriteriaOperator.Parse("DisplayName = 'Voucher'")).DisplayName = "Boleta";
            // Committing is needed so the shell, which uses its own object space, stops finding a
            // report named Voucher.
            objectSpace.CommitChanges();
            Assert.Empty(test.Run("open VEN_RUTA_CLI 2", "do Voucher"));
        }

        [Fact]
        public void ButtonViewItemCreatesASimpleButtonWithItsText() {
            // The view item is built without an application, using a stub model. CreateControl
            // fills in Control.
            ButtonDetailViewItemMobile item = new ButtonDetailViewItemMobile(new ButtonModel(), typeof(VEN_RUTA_CLI));
            item.CreateControl();

            SimpleButton button = Assert.IsType<SimpleButton>(item.Control);
            // The tuple checks the item's Id, the control type and its text in one comparison.
            Assert.Equal(("Button", "simpleButton", "Click me!"), (item.Id, button.Type, button["text"]));
        }

        /// <summary>
        /// This minimal model supplies only the Id that the view item reports.
        /// </summary>
        class ButtonModel : IModelButtonDetailViewItemMobile {
            public string Id => "Button";
        }
    }
}

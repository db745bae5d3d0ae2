/*
 * Checks the business objects through the application's object spaces. Each test creates objects,
 * commits them, and then reads them back, either with the test application's Find or with a second
 * object space, so the asserts see what was stored rather than the instances built in memory. The
 * asserts fix the defaults a new object gets, net prices and totals derived from gross prices,
 * associations seen from both ends, generated keys, and the logged-on user stamped on new lines.
 * Each test builds its own TestApplication and disposes it when the test ends.
 */
using System;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Xpo;
using DevExpress.Persistent.BaseImpl.PermissionPolicy;
using MainDemo.Module.BusinessObjects;
using MainDemo.Module.BusinessObjects.Prueba;
using Xunit;

namespace ExampleProject.Tests {
    // The business objects saved, then read back in a new unit of work.
    public class PersistenceTests {
        [Fact]
        public void NewProductHasItsDefaultsAndNetPrices() {
            using TestApplication test = new TestApplication();
            IObjectSpace objectSpace = test.NewObjectSpace();
            Productos product = objectSpace.CreateObject<Productos>();
            product.CodigoProducto = "P1";
            product.Precio = 119;
            product.Compra = 59.5;
            objectSpace.CommitChanges();

            Productos stored = test.Find<Productos>("CodigoProducto", "P1");
            Assert.NotSame(product, stored);
            // The stored product carries values that were never set in this test: company and
            // branch 1, type PRODUCTO, Discontinuado 1 as a short, unit UND and Iva -1.
            Assert.Equal((1, 1, "PRODUCTO", (short)1, "UND", -1), (stored.CodEmpresa, stored.CodSucursal, stored.TipoProducto, stored.Discontinuado, stored.UndMedida, stored.Iva));
            // Precio and Compra are gross amounts, and the expected nets match dividing them by
            // 1.19: 119 / 1.19 = 100 and 59.5 / 1.19 = 50.
            Assert.Equal((100d, 50d), (stored.Precio_Neto, stored.Compra_Neto));
            stored.Precio = 100;
            // 100 / 1.19 is 84.0336134..., and the exact double compare expects that value given
            // to six decimals.
            Assert.Equal(84.033613, stored.Precio_Neto);
            stored.Precio = 0;
            stored.Compra = -5;
            // A zero price and a negative cost both give a net of zero, not a negative net.
            Assert.Equal((0d, 0d), (stored.Precio_Neto, stored.Compra_Neto));
            stored.Precio = -1;
            // A negative price also nets to zero rather than -1 / 1.19.
            Assert.Equal(0, stored.Precio_Neto);
        }

        [Fact]
        public void MasterDataIsStoredAndReadBack() {
            using TestApplication test = new TestApplication();
            IObjectSpace objectSpace = test.NewObjectSpace();
            ENC_DIR commune = objectSpace.CreateObject<ENC_DIR>();
            commune.ID_COMUNA = "STGO";
            commune.COD_RUTA = 4;
            commune.RECARGO = 1.5;
            commune.COBERTURA = true;
            objectSpace.CreateObject<ENC_BULTOS>().ID_BULTO = "C";
            GEN_GRUPO_ENTIDAD route = objectSpace.CreateObject<GEN_GRUPO_ENTIDAD>();
            route.GRUPO_ENTIDAD = "Norte";
            objectSpace.CreateObject<dbo_CCosto>().CODIGO = "CAM01";
            dbo_aconpc account = objectSpace.CreateObject<dbo_aconpc>();
            account.CODIGO = "5101";
            account.GLOSA = "Combustible";
            objectSpace.CreateObject<PermissionPolicyUser>().UserName = "ana";
            objectSpace.CommitChanges();

            // By the time the commit returns, the Guid key has been filled in, so it can serve as
            // the lookup value below.
            Assert.NotEqual(Guid.Empty, route.ID_GRUPO_ENTIDAD);
            ENC_DIR storedCommune = test.Find<ENC_DIR>("ID_COMUNA", "STGO");
            Assert.Equal((4, 1.5, true), (storedCommune.COD_RUTA, storedCommune.RECARGO, storedCommune.COBERTURA));
            Assert.NotNull(test.Find<ENC_BULTOS>("ID_BULTO", "C"));
            Assert.Equal("Norte", test.Find<GEN_GRUPO_ENTIDAD>("ID_GRUPO_ENTIDAD", route.ID_GRUPO_ENTIDAD).GRUPO_ENTIDAD);
            Assert.Equal("Combustible", test.Find<dbo_aconpc>("CODIGO", "5101").GLOSA);
            Assert.NotNull(test.Find<PermissionPolicyUser>("UserName", "ana"));
            // The column default applies only where an insert leaves the column out.
            Assert.Null(test.Find<dbo_CCosto>("CODIGO", "CAM01").Vigente);
            XPObjectSpace xpObjectSpace = (XPObjectSpace)test.NewObjectSpace();
            // Only an XPObjectSpace exposes its session. Its ExecuteScalar reads the DEFAULT text
            // that SQLite kept for the column, quotes included.
            Assert.Equal("'S'", xpObjectSpace.Session.ExecuteScalar("SELECT dflt_value FROM pragma_table_info('dbo_CCosto') WHERE name = 'Vigente'"));
        }

        [Fact]
        public void OrderKeepsItsCommunesParcelsDeliveriesAndHistory() {
            using TestApplication test = new TestApplication();
            IObjectSpace objectSpace = test.NewObjectSpace();
            ENC_DIR sender = objectSpace.CreateObject<ENC_DIR>();
            sender.ID_COMUNA = "E";
            ENC_DIR recipient = objectSpace.CreateObject<ENC_DIR>();
            recipient.ID_COMUNA = "R";
            ENC_ORDEN order = objectSpace.CreateObject<ENC_ORDEN>();
            order.COMUNA_E = sender;
            // The two communes fill two different references to ENC_DIR. The read-back checks that
            // each one lands in its own collection: ENC_ORDENs for COMUNA_E and ENC_ORDENs1 for
            // COMUNA_R.
            order.COMUNA_R = recipient;
            for(int i = 0; i < 2; i++) {
                objectSpace.CreateObject<ENC_ENCOMIENDA>().Cod_Orden = order;
            }
            ENC_ENTREGAS delivery = objectSpace.CreateObject<ENC_ENTREGAS>();
            delivery.COD_ORDEN = order;
            delivery.Resultado = ENC_ENTREGAS.ResultadoEntrega.SIN_MORADORES;
            objectSpace.CreateObject<ENC_HISTORIA_ORDEN>().HIS_ESTADO = "RETIRAR";
            // This count is taken before any commit, so the collection has to pick up parcels that
            // exist only in this object space.
            Assert.Equal(2, order.ENC_ENCOMIENDAs.Count);
            objectSpace.CommitChanges();

            Assert.NotEqual(0, order.ID_ORDEN);
            // Reading through a second object space makes the asserts below depend on what was
            // stored, not on the instances created above.
            IObjectSpace readBack = test.NewObjectSpace();
            ENC_DIR storedSender = readBack.FindObject<ENC_DIR>(CriteriaOperator.Parse("ID_COMUNA = ?", "E"));
            ENC_DIR storedRecipient = readBack.FindObject<ENC_DIR>(CriteriaOperator.Parse("ID_COMUNA = ?", "R"));
            ENC_ORDEN storedOrder = Assert.Single(storedSender.ENC_ORDENs);
            Assert.Empty(storedSender.ENC_ORDENs1);
            // Assert.Same checks that, within one object space, the recipient's collection and the
            // sender's collection both reach the same order instance.
            Assert.Same(storedOrder, Assert.Single(storedRecipient.ENC_ORDENs1));
            Assert.Empty(storedRecipient.ENC_ORDENs);
            Assert.Equal(2, storedOrder.ENC_ENCOMIENDAs.Count);
            Assert.Equal(ENC_ENTREGAS.ResultadoEntrega.SIN_MORADORES, Assert.Single(storedOrder.ENC_ENTREGASs).Resultado);
            Assert.NotNull(test.Find<ENC_HISTORIA_ORDEN>("HIS_ESTADO", "RETIRAR"));
        }

        [Fact]
        public void RouteSheetsGetTheirOwnIdsAndLoadLinesCopyTheProduct() {
            using TestApplication test = new TestApplication();
            IObjectSpace objectSpace = test.NewObjectSpace();
            Productos product = objectSpace.CreateObject<Productos>();
            product.CodigoProducto = "P1";
            product.DescripcionProducto = "Agua";
            product.PRE_05 = 350;
            VEN_RUTA_ENC sheet = objectSpace.CreateObject<VEN_RUTA_ENC>();
            // The sheet is committed before the line is created, so the line refers to a sheet
            // that is already stored.
            objectSpace.CommitChanges();
            VEN_RUTA_PRO line = objectSpace.CreateObject<VEN_RUTA_PRO>();
            line.COD_RUTA_ENC_PRO = sheet;
            line.COD_PRO = product;
            objectSpace.CommitChanges();

            // The first sheet committed gets 1, and its ESTADO and FECHA start as INGRESO and
            // today.
            Assert.Equal((1, "INGRESO", DateTime.Today), (sheet.ID_VEN_RUTA_ENC, sheet.ESTADO, sheet.FECHA.Date));
            IObjectSpace firstUser = test.NewObjectSpace(), secondUser = test.NewObjectSpace();
            VEN_RUTA_ENC firstSheet = firstUser.CreateObject<VEN_RUTA_ENC>(), secondSheet = secondUser.CreateObject<VEN_RUTA_ENC>();
            // Two object spaces that have not yet committed both propose 2 as the next sheet
            // number.
            Assert.Equal((2, 2), (firstSheet.ID_VEN_RUTA_ENC, secondSheet.ID_VEN_RUTA_ENC));
            firstUser.CommitChanges();
            secondUser.CommitChanges();
            // The commits then give 2 and 3 in commit order, so the number proposed at creation is
            // not kept when another sheet has already taken it.
            Assert.Equal((2, 3), (firstSheet.ID_VEN_RUTA_ENC, secondSheet.ID_VEN_RUTA_ENC));
            VEN_RUTA_PRO stored = Assert.Single(test.Find<VEN_RUTA_ENC>("ID_VEN_RUTA_ENC", 1).VEN_RUTA_PROs);
            // The line copies the code, the description and the PRE_05 price from the product.
            Assert.Equal(("P1", "Agua", 350d), (stored.COD_PRODUCTO, stored.DESCRIPCION, stored.PRECIO));
        }

        [Fact]
        public void ClientStopSalesPriceFromTheClientsListAndKeepTheTotals() {
            using TestApplication test = new TestApplication();
            IObjectSpace objectSpace = test.NewObjectSpace();
            Productos product = objectSpace.CreateObject<Productos>();
            product.CodigoProducto = "P1";
            product.DescripcionProducto = "Agua";
            product.PRE_01 = 100;
            product.PRE_02 = 1200;
            VEN_RUTA_CLI first = objectSpace.CreateObject<VEN_RUTA_CLI>();
            first.ID_VEN_RUTA_CLI = 1;
            // The first client names the PRE_02 price list; the second client names none.
            first.LISTA_PRE = "PRE_02";
            VEN_RUTA_CLI second = objectSpace.CreateObject<VEN_RUTA_CLI>();
            second.ID_VEN_RUTA_CLI = 2;
            objectSpace.CommitChanges();
            VEN_RUTA_VTA line = Sale(objectSpace, first, product, 3, 5);
            VEN_RUTA_VTA other = Sale(objectSpace, first, product, 1, 1);
            VEN_RUTA_DEL productReturn = objectSpace.CreateObject<VEN_RUTA_DEL>();
            productReturn.COD_RUTA_CLI_DEL = first;
            productReturn.COD_PRO = product;
            VEN_RUTA_CLI_ING payment = objectSpace.CreateObject<VEN_RUTA_CLI_ING>();
            payment.COD_CLI_ING = first;
            payment.TIPODOC = VEN_RUTA_CLI_ING.Tipo_Doc.No_entregado;
            objectSpace.CommitChanges();

            // Each line is priced at 1200 from PRE_02 rather than 100 from PRE_01. For the first
            // line, 3 × 1200 = 3600, less the 5% discount, gives 3420. For the other line, 1 ×
            // 1200 less 1% gives 1188.
            Assert.Equal((1200d, 3420m, 1188m), (line.PRECIO, line.NETO, other.NETO));
            VEN_RUTA_CLI stored = test.Find<VEN_RUTA_CLI>("ID_VEN_RUTA_CLI", 1);
            // VENDIDO is the sum of the client's lines, 3420 + 1188 = 4608. TOTALVENDIDO matches
            // 4608 × 1.19 = 5483.52 rounded to 5484.
            Assert.Equal((4608m, 5484), (stored.VENDIDO, stored.TOTALVENDIDO));
            Assert.Equal("P1", Assert.Single(stored.VEN_RUTA_DELs).COD_PRO.CodigoProducto);
            VEN_RUTA_CLI_ING storedPayment = Assert.Single(stored.VEN_RUTA_CLI_INGs);
            Assert.Equal((VEN_RUTA_CLI_ING.Tipo_Doc.No_entregado, DateTime.Today), (storedPayment.TIPODOC, storedPayment.FECHA.Date));
            other.COD_CLI_VTA = second;
            // After the other line moves to the second client, the first client's total is 3420 ×
            // 1.19 = 4069.8, which becomes 4070. The second client's total is 1188 × 1.19 =
            // 1413.72, which becomes 1414, even though that client names no price list.
            Assert.Equal((3420m, 4070, 1414), (first.VENDIDO, first.TOTALVENDIDO, second.TOTALVENDIDO));
            product.DescripcionProducto = "Agua mineral";
            objectSpace.CommitChanges();
            // Renaming the product leaves the stored line's description as Agua, because the line
            // keeps its own copy.
            Assert.Equal("Agua", test.Find<VEN_RUTA_VTA>("ID_VEN_RUTA_VTA", line.ID_VEN_RUTA_VTA).DESCRIPCION);
            // The move of the other line to the second client was saved, so the stored first
            // client also shows 4070.
            Assert.Equal(4070, test.Find<VEN_RUTA_CLI>("ID_VEN_RUTA_CLI", 1).TOTALVENDIDO);
        }

        static VEN_RUTA_VTA Sale(IObjectSpace objectSpace, VEN_RUTA_CLI client, Productos product, double quantity, double discount) {
            VEN_RUTA_VTA line = objectSpace.CreateObject<VEN_RUTA_VTA>();
            line.COD_CLI_VTA = client;
            line.COD_PRO = product;
            line.CANTIDAD = quantity;
            line.DESCUENTO = discount;
            return line;
        }

        [Fact]
        public void ExpenseLineStartsTodayToRenderForTheLoggedOnUser() {
            using TestApplication test = new TestApplication();
            IObjectSpace objectSpace = test.NewObjectSpace();
            objectSpace.CreateObject<PermissionPolicyUser>().UserName = "ana";
            objectSpace.CreateObject<dbo_CCosto>().CODIGO = "CAM01";
            objectSpace.CreateObject<dbo_aconpc>().CODIGO = "5101";
            CON_RENDICION_DET anonymous = objectSpace.CreateObject<CON_RENDICION_DET>();
            objectSpace.CommitChanges();
            // With no user logged on, the line's COS_USUARIO stays null.
            Assert.Null(anonymous.COS_USUARIO);

            // After logging on as ana, a line created in a new object space gets ana as its
            // COS_USUARIO.
            test.Run("logon ana");
            IObjectSpace userSpace = test.NewObjectSpace();
            CON_RENDICION_DET line = userSpace.CreateObject<CON_RENDICION_DET>();
            line.COD_CCTBLE = userSpace.FindObject<dbo_aconpc>(CriteriaOperator.Parse("CODIGO = ?", "5101"));
            line.COD_CCOSTO = userSpace.FindObject<dbo_CCosto>(CriteriaOperator.Parse("CODIGO = ?", "CAM01"));
            userSpace.CommitChanges();

            CON_RENDICION_DET stored = Assert.Single(test.Find<dbo_aconpc>("CODIGO", "5101").CON_RENDICION_DETs);
            Assert.Equal(("RENDIR", DateTime.Today, "ana"), (stored.ESTADO, stored.FECHA.Date, stored.COS_USUARIO.UserName));
            // The same stored line can be reached from the cost center's collection as well as
            // from the account's.
            Assert.Same(stored, Assert.Single(stored.COD_CCOSTO.CON_RENDICION_DETs));
        }
    }
}

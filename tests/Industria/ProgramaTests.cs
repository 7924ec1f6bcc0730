/*
 * Tests of the industry program's startup, its main window and its lookup controllers, run on the
 * fixture inherited from AmbienteIndustria. PrepararSessao returns null on success and a message
 * on failure, and the main window is driven through its toolbar buttons. The lookup tests write
 * JSON collections straight into the company folder "1" under ConexaoDocumentos.DiretorioRaiz and
 * read them back through the controllers. Each test starts from the sample data already in the
 * store and overwrites only the files its case needs.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using SabreFramework.DataAccess;
using Xunit;
using ZennoVio.CIH_WinForms;
using ZennoVio.CIH_WinForms.Cadastros;
using ZennoVio.CIH_WinForms.Menus;
using ZennoVio.Controladores.Consultas;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.FachadaPersistencia.Cadastros;
using ZennoVio.Utilitarios;

namespace Tests.Industria
{
    public class TelaPrincipalTests : AmbienteIndustria
    {
        /// <summary>
        /// Reads an appSettings value from the program's App.config with LINQ to XML; Single throws
        /// when the key is missing or repeated, so a renamed key fails the test instead of yielding
        /// null.
        /// </summary>
        private static string Configuracao(string chave)
        {
            return XDocument.Load(Path.Combine(PastaPrograma(), "App.config")).Descendants("add")
                .Single(a => (string)a.Attribute("key") == chave).Attribute("value").Value;
        }

        [Fact]
        public void Abre_na_empresa_e_usuario_das_configuracoes_e_abre_as_telas_ligadas()
        {
            // A non-null return is the error message, so the assertion fails before the window is
            // built when the configured company or user cannot be loaded.
            Assert.Null(Program.PrepararSessao(Configuracao("CodigoEmpresa"), Configuracao("CodigoUsuario")));
            var tela = new TelaPrincipal();
            tela.Show();
            // The status labels are reached by their field names through the inherited Campo
            // helper, so renaming these designer fields breaks the test.
            Assert.Equal("Empresa: 1 - Distribuidora Exemplo Ltda", Campo<ToolStripStatusLabel>(tela, "lblEmpresa").Text);
            Assert.Equal("Usuário: 1 - Administrador", Campo<ToolStripStatusLabel>(tela, "lblUsuario").Text);

            // PerformClick runs the Click handlers synchronously, so the form the handler opens is
            // already open when Aberta looks for it.
            Campo<ToolStripButton>(tela, "btnResponsavelTecnico").PerformClick();
            Assert.NotNull(Aberta<TelaCadResponsavelTecnico>());
            Campo<ToolStripButton>(tela, "btnOrdemProducao").PerformClick();
            Assert.NotNull(Aberta<ZennoVio.CIH_WinForms.Movimentos.TelaOrdemProducao>());
            Campo<ToolStripButton>(tela, "btnSair").PerformClick();
            // The exit button only has to hide the main window; nothing here checks that the
            // process ends.
            Assert.False(tela.Visible);
        }

        [Fact]
        public void Inicio_recusa_usuario_inexistente_e_copia_so_o_que_falta()
        {
            // A user code that is absent from the company's data makes PrepararSessao return a
            // message naming that code instead of null.
            Assert.Contains("Usuário 9 não encontrado", Program.PrepararSessao("1", "9"));

            // Sets up one file that exists with changed content (TipoControle.json becomes an
            // empty array) and one that is missing (Usuario.json), so the copy can be seen to fill
            // gaps without overwriting.
            string tipos = Path.Combine(ConexaoDocumentos.DiretorioRaiz, "1", "TipoControle.json");
            File.WriteAllText(tipos, "[]");
            File.Delete(Path.Combine(ConexaoDocumentos.DiretorioRaiz, "1", "Usuario.json"));
            Program.CopiarDadosExemplo(Path.Combine(PastaPrograma(), "Dados"), ConexaoDocumentos.DiretorioRaiz);
            // The "[]" survives the copy, so existing files are left as they are.
            Assert.Equal("[]", File.ReadAllText(tipos));
            // User 2 is only found again because the copy restored the deleted Usuario.json.
            Assert.Null(Program.PrepararSessao("1", "2"));
        }
    }

    public class ConsultasTests : AmbienteIndustria
    {
        /// <summary>
        /// Defaults to the integer data type; a test that needs a text comparison changes
        /// TipoDeDado on the returned filter.
        /// </summary>
        private static FiltrosConsulta Filtro(EConsultaIndustria tipo, string campo, ECriterioConsulta criterio, string condicao)
        {
            return new FiltrosConsulta { eConsulta = tipo, Campo = campo, Criterio = criterio, TipoDeDado = ETipoDeDado.Inteiro, Condicao = condicao };
        }

        [Fact]
        public void Cada_tipo_le_a_sua_colecao_mesmo_a_de_entidades_que_ainda_nao_existem()
        {
            // Codes 10, 1 and 2 are written out of order, so the assertions below also show how
            // codes are matched and sorted.
            File.WriteAllText(Path.Combine(ConexaoDocumentos.DiretorioRaiz, "1", "Operador.json"),
                "[{\"Codigo\":10,\"Nome\":\"João\"},{\"Codigo\":1,\"Nome\":\"Maria\"},{\"Codigo\":2,\"Nome\":\"Mário\"}]");
            var cadastros = new CtrlConsultaCadastros();

            // The labour pickers ask for "Usuario": it lists operators.
            var porCodigo = cadastros.Consultar(Filtro(EConsultaIndustria.Usuario, "Código", ECriterioConsulta.comecando_com, "1"));
            // Starts-with "1" matches codes 1 and 10 but not 2; the results come back as strings
            // in ascending numeric order even though 10 was stored first.
            Assert.Equal(new[] { "1", "10" }, porCodigo.Select(r => r.Codigo));
            // Igual on an integer field compares numbers, so the condition "01" finds code 1.
            Assert.Equal("Maria", cadastros.Consultar(Filtro(EConsultaIndustria.Operador, "Código", ECriterioConsulta.Igual, "01")).Single().Nome);
            // Inicia with a lower-case "m" matches both names that begin with an upper-case M, so
            // this criterion ignores case.
            Assert.Equal(new[] { "Maria", "Mário" }, cadastros.Consultar(Filtro(EConsultaIndustria.Operador, "Nome", ECriterioConsulta.Inicia, "m")).Select(r => r.Nome));

            // Before OrdemProducao.json exists the production-order lookup returns an empty result
            // instead of throwing.
            Assert.Empty(cadastros.Consultar(Filtro(EConsultaIndustria.CONSULTA_ORDEM_PRODUCAO, "Código", ECriterioConsulta.Igual, "1")));
            File.WriteAllText(Path.Combine(ConexaoDocumentos.DiretorioRaiz, "1", "OrdemProducao.json"), "[{\"Codigo\":5,\"Numero\":\"OP-5\"}]");
            // The order is found through the movements controller, and its Numero is what the
            // result carries in Nome.
            Assert.Equal("OP-5", new CtrlConsultaMovimentos().Consultar(Filtro(EConsultaIndustria.CONSULTA_ORDEM_PRODUCAO, "Código", ECriterioConsulta.Igual, "5")).Single().Nome);
        }

        [Fact]
        public void Produto_ERP_traz_as_unidades_e_um_codigo_inexistente_traz_produto_vazio()
        {
            var filtro = Filtro(EConsultaIndustria.ProdutoERP, "Código", ECriterioConsulta.Exato, "1001");
            // The string type makes Exato compare the code as text.
            filtro.TipoDeDado = ETipoDeDado.String;
            // The maintenance postings look products up through the control-type controller.
            string codigo = new ZennoVio.Controladores.Cadastros.ControladorCadTipoControle().ConsultarCadastro(filtro).Single().Codigo;

            // The code returned by the control-type lookup is passed to the facade, which loads
            // the product with its units in the order asserted below.
            ProdutoERP produto = new FachadaProdutoERP().ObterProdutoERPPorCodigo(codigo);
            Assert.Equal("Chapa de Aço 2mm", produto.Nome);
            Assert.Equal(new[] { "KG", "UN" }, produto.Unidades.Select(u => u.Sigla));
            // An empty code still yields a product object, with an empty unit list, so callers can
            // read Unidades without a null check.
            Assert.Empty(new FachadaProdutoERP().ObterProdutoERPPorCodigo("").Unidades);
        }

        [Fact]
        public void Tempos_de_mais_de_24_horas_sao_horas_e_nao_dias()
        {
            // The hour field is read as plain hours, so 25 h 30 min gives 25.5 total hours;
            // doubling gives 51 hours, which the formatter writes as "0051" instead of rolling
            // over into days.
            var tempo = UtlFormatacao.ConverteParaTimeSpan("0025:30:00");
            Assert.Equal(25.5, tempo.TotalHours);
            Assert.Equal("0051:00:00", UtlFormatacao.FormatarHoraMinutoSegundo(tempo + tempo));
        }
    }
}

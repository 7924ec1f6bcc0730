/*
 * Tests of ChamadorRelatorios, whose report windows show as text the chosen .frx template, the
 * data source type and the serialized data. Visualizar answers a modal preview through the
 * inherited dialogos helper. RelatorioGenerico leaves its preview and design windows open, so
 * Janela finds them afterwards by title. The generic test keeps one caller instance, so the data
 * loaded by its first call is what Imprimir and ExportarPdf later write.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZennoVio.CIH_WinForms.Relatorios;
using ZennoVio.CIH_WinForms.Relatórios;
using ZennoVio.DominioProblema.Relatórios;

namespace Tests.Industria
{
    public class RelatoriosTests : AmbienteIndustria
    {
        /// <summary>The text a report window (the FastReport stand-in's) shows.</summary>
        private static string Texto(Form janela)
        {
            // Single throws when the window holds no text box or more than one, which fails the
            // test instead of reading the wrong control.
            return janela.Controls.OfType<TextBox>().Single().Text;
        }

        private static Form Janela(string titulo)
        {
            // Last takes the most recently opened form with that title prefix, so a later window
            // with the same title wins over an earlier one.
            return Application.OpenForms.Cast<Form>().Last(f => f.Text.StartsWith(titulo));
        }

        /// <summary>Calls the report method, answering its modal preview; returns what the preview showed.</summary>
        private string Visualizar(System.Action chamada)
        {
            string texto = null;
            // The handler is registered before the call because the preview is modal and blocks;
            // it copies the text and then closes the window so chamada can return.
            dialogos.Quando(f => f.Text.StartsWith("Visualização"), f => { texto = Texto(f); f.Close(); });
            chamada();
            // Stays null when no preview opened, which makes the Contains assertions fail.
            return texto;
        }

        [Fact]
        public void Cadastros_e_movimentos_mostram_o_modelo_escolhido_e_os_dados()
        {
            // The default header comes from RelatorioBase and only its report name is replaced;
            // the cadastro preview must show this name in quotes.
            var cabecalho = new RelatorioBase().ObtenhaDadosRelatorioPadrao();
            cabecalho.NomeRelatorio = "Tipos de Controle";
            string cadastro = Visualizar(() => new ChamadorRelatorios().RelatorioCadastros(new DTORelatorioCadastro { NomeRelatorio = "Cadastro Controle", RelatorioPadrao = cabecalho }));
            // The cadastro report uses the template from the Industria reports folder.
            Assert.Contains(@"Relatorios\Industria\RelatorioCadastros.frx", cadastro);
            Assert.Contains("Fonte de dados: DTORelatorioCadastro", cadastro);
            Assert.Contains("\"Tipos de Controle\"", cadastro);

            // The same header is reused, but the movement preview shows the DTO's own
            // NomeRelatorio, not the header's.
            string movimento = Visualizar(() => new ChamadorRelatorios().RelatorioMovimento(new DTORelatoriosMovimentos { NomeRelatorio = "Apontamentos", RelatorioPadrao = cabecalho }));
            Assert.Contains("AuditoriaProducao.frx", movimento);
            Assert.Contains("\"NomeRelatorio\": \"Apontamentos\"", movimento);
        }

        [Fact]
        public void Generico_com_cabecalho_da_empresa_logada_visualiza_desenha_imprime_e_exporta()
        {
            var linhas = new List<DTORelCustosPorOP> { new DTORelCustosPorOP { NumeroOrdemProducao = "OP-7", CustoTotal = 150.5m } };
            var chamador = new ChamadorRelatorios();
            // The RelatorioPadrao passed in is empty; the company name, city and address asserted
            // below are filled from the logged-in company, and the last argument becomes
            // NomeRelatorio.
            chamador.RelatorioGenerico(linhas, new RelatorioPadrao(), "CustosPorOP.frx", "Custos por OP");
            string previa = Texto(Janela("Visualização - CustosPorOP.frx"));
            Assert.Contains("\"NumeroOrdemProducao\": \"OP-7\"", previa);
            Assert.Contains("Fonte de dados: RelatorioPadrao", previa);
            Assert.Contains("\"Empresa\": \"Distribuidora Exemplo Ltda\"", previa);
            Assert.Contains("\"CidadeUF\": \"Campinas-SP\"", previa);
            Assert.Contains("\"Endereco\": \"Rua das Flores, 100, Centro\"", previa);
            Assert.Contains("\"NomeRelatorio\": \"Custos por OP\"", previa);

            // The extra true argument opens the design window instead of the preview, with the
            // same data.
            chamador.RelatorioGenerico(linhas, new RelatorioPadrao(), "CustosPorOP.frx", "Custos por OP", true);
            Assert.Contains("OP-7", Texto(Janela("Design - CustosPorOP.frx")));

            // Answering the prompt with Cancel makes the plain Imprimir write nothing, so the
            // Impressoes folder is never created.
            dialogos.MessageBox(DialogResult.Cancel);
            chamador.Imprimir();
            Assert.False(Directory.Exists("Impressoes"));
            // Naming a printer and turning the prompt off writes exactly one file under
            // Impressoes\Laser, relative to the working directory.
            chamador.Imprimir(false, "Laser");
            Assert.Contains("OP-7", File.ReadAllText(Directory.GetFiles(Path.Combine("Impressoes", "Laser")).Single()));

            // The export goes into the fixture's folder and is read back as plain text.
            chamador.ExportarPdf(Path.Combine(pasta, "custos.pdf"));
            Assert.Contains("Distribuidora Exemplo Ltda", File.ReadAllText(Path.Combine(pasta, "custos.pdf")));
        }
    }
}

/*
 * End-to-end tests of the synchronizer: device XML files are dropped into the pending folder and
 * imported either by AgenteInsercaoDados.StartInsert or by opening FormPrincipal, which also
 * imports. The assertions read back the stored collections, the pending and concluded folders and
 * the import log, whose entries have the status "Sucesso!", "Falha!" or "Alerta!". A file that
 * fails stays pending and is read again on every later scan, so log counts add up across runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ForcaDeVendas.DominioProblema;
using ForcaDeVendas.DominioProblema.Mobilidade;
using ForcaDeVendas.Sincronizador;
using ForcaDeVendas.Sincronizador.Uteis;
using Xunit;

namespace Tests.Sincronizador
{
    public class SincronizadorTests : AmbienteSincronizador
    {
        private static FormPrincipal AbrirPrincipal()
        {
            // Showing the form already imports what is pending, since tests that only open it
            // expect records without calling StartInsert.
            var principal = new FormPrincipal();
            principal.Show();
            return principal;
        }

        [Fact]
        public void PrimeiroArquivoDoAparelhoGravaTudoArquivaERetiraDosPendentes()
        {
            // In a subfolder: the delete must use the scanned file's own path.
            string arquivo = Pendente(Path.Combine("vendedor1", "aparelho.xml"), File.ReadAllText(Path.Combine(programa, "Exemplos", "aparelho.xml")));

            var principal = AbrirPrincipal();

            var cliente = Registros<ClienteMbl>().Single();
            Assert.Equal(Cnpj, cliente.Pessoa.CpfCnpj);
            Assert.Equal("Joao da Silva", cliente.Pessoa.Nome);
            // Records from the device carry client code 0; after import they point to the stored
            // client's Codigo.
            Assert.Equal(cliente.Codigo, Registros<MotivoNaoVendaCliente>().Single().Cliente.Codigo);
            var agenda = Registros<AgendaVisita>().Single();
            Assert.Equal(new DateTime(2024, 1, 15, 9, 0, 0), agenda._dataHoraAgendada);
            Assert.Equal(cliente.Codigo, agenda.Cliente.Codigo);
            var pedido = Registros<MovimentacaoMbl>().Single();
            // The order refers to its client through IdRetaguarda, which must equal the stored
            // client's Codigo.
            Assert.Equal(cliente.Codigo, pedido.Cliente.IdRetaguarda);
            Assert.Equal("Entregar pela manha", pedido.Observacoes);
            var orcamento = Registros<Orcamento>().Single();
            // One quote is created per imported order and linked by CodigoMovimentacao; with the
            // sample parameters it has stock and goes to goods separation.
            Assert.Equal(pedido.Codigo, orcamento.CodigoMovimentacao);
            Assert.False(orcamento.SemEstoque);
            Assert.True(orcamento.SeparacaoMercadoria);

            Assert.False(File.Exists(arquivo));
            // The file leaves its pending subfolder and is archived as its name plus ".zip"
            // directly in the concluded folder.
            Assert.True(File.Exists(Path.Combine(Concluidos, "aparelho.xml.zip")));
            // Row 0 is the newest entry; column 1 holds the status and column 2 the detail naming
            // the file and the device model.
            var linha = Controle<DataGridView>(principal, "gridLog").Rows[0];
            Assert.Equal("Sucesso!", linha.Cells[1].Value);
            Assert.Contains("aparelho.xml do Aparelho: SM-T295", (string)linha.Cells[2].Value);
        }

        [Fact]
        public void SegundoArquivoDoMesmoClienteEditaSemDuplicarPedidoNemOrcamento()
        {
            var agente = new AgenteInsercaoDados();
            Pendente("a.xml", Arquivo(Chave, "ClientesMblJsonList", Cliente("Maria"), "MovimentacoesMblJsonList", Pedido(7, "1", 1, 1)));
            agente.StartInsert();
            // Same document number and order number 7 again, with a new name and a 15-digit
            // registration number.
            Pendente("b.xml", Arquivo(Chave, "ClientesMblJsonList", Cliente("Maria Souza", "123456789012345"), "MovimentacoesMblJsonList", Pedido(7, "1", 1, 1)));
            agente.StartInsert();

            var cliente = Registros<ClienteMbl>().Single();
            Assert.Equal("Maria Souza", cliente.Pessoa.Nome);
            // The 15-digit number is stored with only its first 14 digits.
            Assert.Equal("12345678901234", cliente.Pessoa.NumeroRegistro);
            // The second order matches the first by its device order number, so it is edited
            // rather than added, and no second quote is made.
            Assert.Single(Registros<MovimentacaoMbl>());
            Assert.Single(Registros<Orcamento>());
            Assert.Empty(Directory.GetFiles(Pendentes));
            // One success per file, written by the same agent across two scans.
            Assert.Equal(2, Log().Count(i => i.Status == "Sucesso!"));
        }

        [Fact]
        public void AparelhoDesconhecidoOuSemVendedorNaoGravaNadaEOArquivoFica()
        {
            string arquivo = Pendente("a.xml", Arquivo("CHAVE-DESCONHECIDA", "ClientesMblJsonList", Cliente("Maria")));
            new AgenteInsercaoDados().StartInsert();
            // This device exists, but it is linked to seller 99, who is not registered, so it
            // fails like an unknown key.
            Gravar(new Aparelho { Codigo = 2, ChaveAutenticacao = "CHAVE-SEM-VENDEDOR", CodigoVendedor = 99 });
            Pendente("b.xml", Arquivo("CHAVE-SEM-VENDEDOR", "ClientesMblJsonList", Cliente("Maria")));
            new AgenteInsercaoDados().StartInsert();

            Assert.Empty(Registros<ClienteMbl>());
            Assert.True(File.Exists(arquivo));
            // Neither failing file moves, so both stay pending.
            Assert.Equal(2, Directory.GetFiles(Pendentes).Length);
            // The second scan reads both files again: one failure, then two.
            Assert.Equal(3, Log().Count(i => i.Status == "Falha!" && i.Detalhes == "Vendedor não cadastrado ou aparelho não vinculado!"));
            // The total count shows that only failure entries were written.
            Assert.Equal(3, Log().Count);
        }

        [Fact]
        public void SecaoMalformadaFalhaEOArquivoFicaComAsSecoesAnterioresGravadas()
        {
            // Sections run in order: the client is saved, the agenda fails on its date "amanha",
            // and the orders are never reached; the saved client is not undone.
            string arquivo = Pendente("a.xml", Arquivo(Chave, "ClientesMblJsonList", Cliente("Maria"),
                "AgendasMblJsonList", "{\"Codigo\":0,\"DataHoraAgendada\":\"amanha\",\"DataHoraVisita\":\"\",\"Cliente\":{\"Codigo\":0,\"Pessoa\":{\"CpfCnpj\":\"" + Cnpj + "\"}}}",
                "MovimentacoesMblJsonList", Pedido(1, "1", 1, 1)));
            new AgenteInsercaoDados().StartInsert();

            Assert.Single(Registros<ClienteMbl>());
            Assert.Empty(Registros<AgendaVisita>());
            Assert.Empty(Registros<MovimentacaoMbl>());
            Assert.True(File.Exists(arquivo));
            var item = Log().Single();
            Assert.Equal("Falha!", item.Status);
            // The detail starts with the agenda message and may carry more text after it.
            Assert.StartsWith("Falha ao inserir dados da agenda!", item.Detalhes);
        }

        [Fact]
        public void ArquivoQueFalhaFicaPendenteSemImpedirOsSeguintes()
        {
            // Without authentication node; in the root, so it is read before the subfolder's file.
            string ruim = Pendente("a.xml", "<Sincronizacao><ClientesMblJsonList/></Sincronizacao>");
            Pendente(Path.Combine("vendedor1", "b.xml"), Arquivo(Chave, "ClientesMblJsonList", Cliente("Maria")));
            new AgenteInsercaoDados().StartInsert();

            Assert.Single(Registros<ClienteMbl>());
            // Only the bad file is left, and GetFiles returns full paths equal to the one Pendente
            // returned.
            Assert.Equal(new[] { ruim }, Directory.GetFiles(Pendentes, "*", SearchOption.AllDirectories));
            // Sorted by status, because the order of the log entries is not asserted.
            Assert.Equal(new[] { "Falha!", "Sucesso!" }, Log().OrderBy(i => i.Status).Select(i => i.Status));
        }

        [Fact]
        public void ContextoQueNaoSePreparaNaoImportaOArquivo()
        {
            // The JSON "{" in Empresa.json is unparseable, so preparing the context fails before
            // any section is read.
            File.WriteAllText(Path.Combine(SabreFramework.DataAccess.ConexaoDocumentos.DiretorioRaiz, "1", "Empresa.json"), "{");
            string arquivo = Pendente("a.xml", Arquivo(Chave, "ClientesMblJsonList", Cliente("Maria")));
            new AgenteInsercaoDados().StartInsert();

            Assert.Empty(Registros<ClienteMbl>());
            Assert.True(File.Exists(arquivo));
            // The expected text is matched exactly as the program writes it.
            Assert.StartsWith("Falha ao prepatar o contexto de conexão", Log().Single().Detalhes);
        }

        [Fact]
        public void ClienteSemCpfCnpjNaoECriado()
        {
            // An empty CpfCnpj rejects the client, with a single failure entry.
            Pendente("a.xml", Arquivo(Chave, "ClientesMblJsonList", Cliente("Maria").Replace(Cnpj, "")));
            new AgenteInsercaoDados().StartInsert();

            Assert.Empty(Registros<ClienteMbl>());
            Assert.Equal("Falha ao inserir dados do cliente! CPF/CNPJ não informado.", Log().Single().Detalhes);
        }

        [Theory]
        [InlineData(false, true, true)]   // stock checked: 2 x 12 of product 2 > 10 in stock
        [InlineData(true, true, false)]   // negative stock allowed
        [InlineData(false, false, false)] // no direct billing
        public void OrcamentoSegueARegraDeEstoque(bool estoqueNegativo, bool diretoFaturamento, bool semEstoque)
        {
            // Overwrites company 1's parameters; the order asks for 2 x 12 = 24 of product 2.
            Gravar(new ParametrosEmpresa { Codigo = 1, TrabalhaComEstoqueNegativo = estoqueNegativo, ImportarVendaDiretoParaFaturamento = diretoFaturamento });
            Pendente("a.xml", Arquivo(Chave, "ClientesMblJsonList", Cliente("Maria"), "MovimentacoesMblJsonList", Pedido(1, "2", 2, 12)));
            new AgenteInsercaoDados().StartInsert();

            var orcamento = Registros<Orcamento>().Single();
            Assert.Equal(semEstoque, orcamento.SemEstoque);
            // With these parameters no quote goes to separation, unlike the sample file's import.
            Assert.False(orcamento.SeparacaoMercadoria);
            Assert.Equal(semEstoque, Log().Any(i => i.Status == "Alerta!" && i.Detalhes.Contains("Produto: 2 , não possui quantidade suficiente")));
            // Once the quote is created, nothing is left pending for export.
            Assert.Empty(new ForcaDeVendas.FachadaPersistencia.Fachadas.Mobilidade.FachadaMovimentacaoMbl().ObtenhaMovimentacoesPendentesParaExportacao());

            // A later run with its own context finds nothing pending and makes no second quote.
            Assert.True(new AgenteInsercaoDados().CriarOrcamentoERP(1, true));
            Assert.Single(Registros<Orcamento>());
        }

        [Fact]
        public void LogMostradoDoMaisNovoAoMaisAntigoEDetalhesDaEntrada()
        {
            var log = new LogImportacoes();
            // Written out of date order (2, 3, 1), so the grid has to sort by date and cannot rely
            // on file order.
            foreach (var dia in new[] { 2, 3, 1 })
                log.ItemImportacao.Add(new ItemImportacao { DataHora = new DateTime(2024, 5, dia, 10, 0, 0), Status = "Alerta!", Detalhes = "Entrada do dia " + dia });
            // The log is written straight to the program's log file, whose folder must exist
            // before CreateText.
            Directory.CreateDirectory(@"C:\SABRE\ForcaDeVendas\");
            using (var escritor = File.CreateText(Constantes.arquivoLogImportacoes))
                new System.Xml.Serialization.XmlSerializer(typeof(LogImportacoes)).Serialize(escritor, log);

            var principal = AbrirPrincipal();
            var grade = Controle<DataGridView>(principal, "gridLog");
            // Newest first: the grid sorts descending by DataHora.
            Assert.Equal(new[] { "Entrada do dia 3", "Entrada do dia 2", "Entrada do dia 1" }, grade.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[2].Value));

            // Row 1 holds the day-2 entry after sorting.
            grade.CurrentCell = grade.Rows[1].Cells[0];
            string data = null, status = null, mensagem = null;
            ComJanelaModal("FormDetalhesMensangem", janela =>
            {
                data = Controle<TextBox>(janela, "txtData").Text;
                status = Controle<TextBox>(janela, "txtStatus").Text;
                mensagem = Controle<TextBox>(janela, "txtMensagem").Text;
            }, () => Chamar(principal, "gridLog_KeyDown", grade, new KeyEventArgs(Keys.Enter)));
            // The date is shown in the current culture's default DateTime format.
            Assert.Equal(new DateTime(2024, 5, 2, 10, 0, 0).ToString(), data);
            Assert.Equal("ALERTA!", status.ToUpper()); // the box is upper case on Windows
            Assert.Equal("Entrada do dia 2", mensagem);
        }

        [Fact]
        public void ArquivoQueChegaDepoisEImportadoNoTimerEOLogAtualizado()
        {
            var principal = AbrirPrincipal();
            var grade = Controle<DataGridView>(principal, "gridLog");
            // Nothing is pending when the form opens, so its first import logs nothing.
            Assert.Equal(0, grade.Rows.Count);
            Pendente("a.xml", Arquivo(Chave, "ClientesMblJsonList", Cliente("Maria")));

            // The tick handler is called directly with a null sender, so the test does not wait
            // for the interval.
            Chamar(principal, "timerSincronizacao_Tick", null, EventArgs.Empty);

            Assert.Single(Registros<ClienteMbl>());
            Assert.Equal("Sucesso!", grade.Rows[0].Cells[1].Value);
        }

        [Fact]
        public void ConfiguracoesPadraoSalvasNaPrimeiraAberturaERelidas()
        {
            var utilitario = new UtilititarioConfiguracoesSincronizador();
            // Before the first opening no settings exist and the getter returns null.
            Assert.Null(utilitario.ObtenhaConfiguracoesSincronizador());
            // The first opening saves the default settings, which read back as 60 seconds.
            AbrirPrincipal().Close();
            Assert.Equal(60, utilitario.ObtenhaConfiguracoesSincronizador().IntervaloSegundos);

            utilitario.SalvarConfiguracao(new ConfiguracoesSincronizador { IntervaloSegundos = 5 });
            Assert.Equal(5, utilitario.ObtenhaConfiguracoesSincronizador().IntervaloSegundos);
            var principal = AbrirPrincipal();
            var timer = (Timer)typeof(FormPrincipal).GetField("timerSincronizacao", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(principal);
            // The interval is stored in seconds and applied in milliseconds: 5 gives 5000, and the
            // timer is running once the form is shown.
            Assert.Equal(5000, timer.Interval);
            Assert.True(timer.Enabled);
        }
    }
}

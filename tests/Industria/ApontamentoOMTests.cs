/*
 * Drives the maintenance-order posting screen end to end on the sample data through its controls,
 * except for the last test, which calls the controller directly. Each test opens the screen with
 * Abrir or through the main window, fills boxes found by name with Campo, and presses Enter or
 * clicks through helpers that raise the controls' protected handlers. Before acting, it queues on
 * dialogos the answers for the message boxes and lookup windows the screen will open. Results are
 * checked both on the screen and in the stored documents read back through ColecaoDocumentos. The
 * thread culture is switched in the constructor and put back in Dispose, so every test runs under
 * pt-BR without passing it on to the next.
 */
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SabreFramework.DataAccess;
using Xunit;
using ZennoVio.CIH_WinForms.Consultas;
using ZennoVio.CIH_WinForms.Menus;
using ZennoVio.CIH_WinForms.Movimentos;
using ZennoVio.Controladores.Movimentos;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Movimentos;

namespace Tests.Industria
{
    /// <summary>
    /// Maintenance-order postings on the sample data: order 1 has one posting and its next stage is
    /// a maintenance step (then a consumption of product 1002); order 2's next stage consumes
    /// product 1001 (units KG, UN).
    /// </summary>
    public class ApontamentoOMTests : AmbienteIndustria
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the culture in
        /// force before pt-BR is set. xUnit builds and disposes one instance per test, so it is
        /// restored after every test.
        /// </summary>
        private readonly CultureInfo culturaAnterior = Thread.CurrentThread.CurrentCulture;
        private TelaApontamentoOM tela;

        public ApontamentoOMTests()
        {
            // As Program.Main: the screen reads numbers in the Brazilian format.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
        }

        /// <summary>
        /// Restores the culture first, then lets the base environment tear down its own state.
        /// </summary>
        public override void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = culturaAnterior;
            base.Dispose();
        }

        /// <summary>
        /// Opens the screen straight on a maintenance posting for the given order, skipping the
        /// main window and its movement lookup.
        /// </summary>
        private void Abrir(long codigoOM)
        {
            tela = new TelaApontamentoOM(ETipoApontamento.ApontamentoManutencao, codigoOM);
            tela.Show();
        }

        private TextBox Texto(string nome) { return Campo<TextBox>(tela, nome); }
        /// <summary>
        /// DataGridView's indexer takes the column first and the row second, so Grid[2, 0] below is
        /// the third column of the first row.
        /// </summary>
        private DataGridView Grid { get { return Campo<DataGridView>(tela, "gridApontamentos"); } }

        /// <summary>
        /// Calls the protected OnKeyPress through reflection with a carriage return, the character
        /// the Enter key produces, so the box's KeyPress handler runs as if the user had pressed
        /// Enter. The method is looked up on Control but invoked on the box, so an override in a
        /// derived box still runs.
        /// </summary>
        private void Enter(TextBox caixa)
        {
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(caixa, new object[] { new KeyPressEventArgs('\r') });
        }

        /// <summary>Fills responsible, hour and status, then Salvar; the success message gets OK and the "another?" question the answer.</summary>
        private void Salvar(EStatus status, DialogResult outro)
        {
            Texto("txtResponsavel").Text = "1";
            // The mask takes the digits only, and "143000" comes back from the save as 14:30:00,
            // as the save test asserts.
            Campo<MaskedTextBox>(tela, "mskHoraApontamento").Text = "143000";
            // Relies on the combo's items being in the same order as EStatus's numeric values;
            // reordering either one would pick another status.
            Campo<ComboBox>(tela, "cbStatusOperacao").SelectedIndex = (int)status;
            // The answers are queued in the order the screen asks: OK for the success message
            // first, then the given answer to whether another posting follows.
            dialogos.MessageBox(DialogResult.OK).MessageBox(outro);
            Clicar(Campo<Button>(tela, "btnSalvar"));
        }

        /// <summary>
        /// Reads every stored posting and keeps those whose OrdemProducao field holds the order's
        /// code.
        /// </summary>
        private static ApontamentoOM[] Gravados(long codigoOM)
        {
            return new ColecaoDocumentos<ApontamentoOM>().ObterTodos().Where(a => a.OrdemProducao == codigoOM).ToArray();
        }

        /// <summary>
        /// Single throws when the order has no stage with that code or has more than one, so the
        /// test fails instead of checking the wrong stage.
        /// </summary>
        private static EStatus StatusEtapa(long codigoOM, long etapa)
        {
            return new ColecaoDocumentos<OrdemManutencao>().ObterPorCodigo(codigoOM).Etapas.Single(e => e.Codigo == etapa).Status;
        }

        [Fact]
        public void Abrir_pela_tela_principal_mostra_a_ordem_o_proximo_numero_e_os_apontamentos_anteriores()
        {
            // Goes through the real path: the toolbar button opens the movement lookup, whose
            // queued handler picks "OM-0001", and Aberta then fetches the posting screen that
            // choice opened.
            var principal = new TelaPrincipal();
            principal.Show();
            dialogos.Janela<TelaConsultaMovimentos>(t => Escolher(t, "OM-0001"));
            Campo<ToolStripButton>(principal, "btnApontamentoOM").PerformClick();
            tela = Aberta<TelaApontamentoOM>();

            Assert.Equal("1", Texto("txtOrdemProducao").Text);
            // Numbers read as order/sequence: order 1 already holds posting 1/1, so the next one
            // offered is 1/2.
            Assert.Equal("1/2", Texto("txtNumero").Text);
            Assert.Equal(1, Grid.Rows.Count);
            Assert.Equal("1/1", Grid[0, 0].Value);
            Assert.Equal("09:15:00", Grid[2, 0].Value);
            Assert.Equal("Concluido", Grid[3, 0].Value);
            // The current stage is a maintenance step not yet started.
            Assert.False(Campo<GroupBox>(tela, "groupProduto").Visible);
            Assert.Equal("Iniciado", Campo<ComboBox>(tela, "cbStatusOperacao").Text);
        }

        [Fact]
        public void Responsavel_pela_consulta_pelo_codigo_e_codigo_invalido()
        {
            Abrir(1);
            TextBox responsavel = Texto("txtResponsavel");
            // An empty box followed by Enter opens the person lookup, and the queued handler's
            // pick, "Carlos", puts code 2 back into the box.
            responsavel.Text = "";
            dialogos.Janela<TelaConsultaCadastros>(t => Escolher(t, "Carlos"));
            Enter(responsavel);
            Assert.Equal("2", responsavel.Text);
            Assert.Equal("Carlos Lima", Texto("txtNome").Text);

            responsavel.Text = "1";
            Enter(responsavel);
            Assert.Equal("Ana Souza", Texto("txtNome").Text);

            // A code that is not a number is refused with a message, and the name shown before
            // stays as it was.
            responsavel.Text = "1a";
            Enter(responsavel);
            Assert.Equal("Responsável inválido!", dialogos.Mensagens.Single());
            Assert.Equal("Ana Souza", Texto("txtNome").Text);
        }

        [Fact]
        public void Manutencao_concluida_grava_aparece_no_grid_e_passa_a_proxima_etapa()
        {
            Abrir(1);
            Texto("txtObservacao").Text = "Vedações trocadas";
            // Answering Yes to "another?" makes the screen reload, and the grid and number checks
            // below depend on that reload.
            Salvar(EStatus.Concluido, DialogResult.Yes);

            Assert.Equal("Apontamento salvo com sucesso!", dialogos.Mensagens[0]);
            ApontamentoOM gravado = Gravados(1).Last();
            Assert.Equal("1/2", gravado.Numero);
            Assert.Equal(new System.TimeSpan(14, 30, 0), gravado.HoraApontamento);
            Assert.Equal(EStatus.Concluido, gravado.ApontamentoManutencao.Status);
            // Stage 2 of order 1 is the maintenance step shown on opening; a concluded posting
            // marks that stage as concluded too.
            Assert.Equal(EStatus.Concluido, StatusEtapa(1, 2));

            // Reloaded: the new posting is listed and the order is at its consumption stage.
            Assert.Equal(2, Grid.Rows.Count);
            Assert.Equal("1/2", Grid[0, 1].Value);
            Assert.Equal("1/3", Texto("txtNumero").Text);
            Assert.True(Campo<GroupBox>(tela, "groupProduto").Visible);
            Assert.Equal("1002", Texto("txtProduto").Text);
        }

        [Fact]
        public void Consumo_mostra_produto_e_unidade_da_etapa_e_grava_a_quantidade()
        {
            Abrir(2);
            Assert.True(Campo<GroupBox>(tela, "groupProduto").Visible);
            Assert.Equal("1001", Texto("txtProduto").Text);
            Assert.Equal("Chapa de Aço 2mm", Texto("txtNomeProduto").Text);
            Assert.Equal("KG", Texto("txtUnidade").Text);

            // Under pt-BR the comma is the decimal separator, so "2,5" is stored as 2.5.
            Texto("txtQuantidade").Text = "2,5";
            Salvar(EStatus.Concluido, DialogResult.No);

            ApontamentoProdutoConsumo consumo = Gravados(2).Single().ApontamentoProdutoConsumo;
            Assert.Equal("1001", consumo.Produto.Codigo);
            // Besides the typed quantity, the record carries unit code 2 and the product's
            // traceability list, and the test types neither of them.
            Assert.Equal(2L, consumo.CodigoUnidade);
            Assert.Equal(2.5, consumo.Quantidade);
            Assert.Equal(new[] { "L2024-015" }, consumo.Produto.Rastreabilidades);
            Assert.Equal(EStatus.Concluido, StatusEtapa(2, 1));
            // Only the consumed stage is concluded; the order's second stage stays Criado.
            Assert.Equal(EStatus.Criado, StatusEtapa(2, 2));
        }

        [Fact]
        public void Nao_lancar_outro_deixa_a_tela_como_esta()
        {
            Abrir(1);
            Texto("txtObservacao").Text = "Em andamento";
            // With No, the posting is still stored, but the screen is neither reloaded nor
            // cleared, so every box keeps what was typed.
            Salvar(EStatus.Iniciado, DialogResult.No);

            // Order 1 already held one posting, so there are two after the save.
            Assert.Equal(2, Gravados(1).Length);
            Assert.Equal(EStatus.Iniciado, StatusEtapa(1, 2));
            Assert.Equal("1/2", Texto("txtNumero").Text);
            Assert.Equal(1, Grid.Rows.Count);
            Assert.Equal("1", Texto("txtResponsavel").Text);
            Assert.Equal("Em andamento", Texto("txtObservacao").Text);
            Assert.Equal("Iniciado", Campo<ComboBox>(tela, "cbStatusOperacao").Text);
        }

        [Fact]
        public void Limpar_tela_mantem_ordem_numero_e_produto_da_etapa_e_o_proximo_salvar_grava()
        {
            Abrir(2);
            Texto("txtResponsavel").Text = "2";
            Texto("txtQuantidade").Text = "7";
            // Clearing resets the typed fields to their defaults, "0" and "0,0000" with four
            // decimals under pt-BR. It refills order, number, product and unit from the current
            // stage, so a save straight afterwards still has what it needs.
            Clicar(Campo<Button>(tela, "btnLimpar"));
            Assert.Equal("2", Texto("txtOrdemProducao").Text);
            Assert.Equal("2/1", Texto("txtNumero").Text);
            Assert.Equal("0", Texto("txtResponsavel").Text);
            Assert.Equal("0,0000", Texto("txtQuantidade").Text);
            Assert.Equal("1001", Texto("txtProduto").Text);
            Assert.Equal("KG", Texto("txtUnidade").Text);

            Texto("txtQuantidade").Text = "1";
            // Saves without Salvar, so the responsible person stays at the cleared "0" and no hour
            // or status is typed. The queued OK and No answer the success message and the
            // "another?" question.
            dialogos.MessageBox(DialogResult.OK).MessageBox(DialogResult.No);
            Clicar(Campo<Button>(tela, "btnSalvar"));
            ApontamentoOM gravado = Gravados(2).Single();
            Assert.Equal("2/1", gravado.Numero);
            Assert.Equal("1001", gravado.ApontamentoProdutoConsumo.Produto.Codigo);
        }

        [Fact]
        public void Ordem_com_todas_as_etapas_concluidas_nao_tem_etapa_atual()
        {
            // Works on the controller alone: the stages are marked concluded on the loaded object
            // only, nothing is stored, and IdentificarProcessoAtual reports on that in-memory
            // state.
            var controlador = new ControladorOrdemManutencao();
            OrdemManutencao ordem = controlador.ObterOMPorCodigo(2);
            ordem.Etapas.ForEach(e => e.Status = EStatus.Concluido);

            ProgressoManutencao progresso = controlador.IdentificarProcessoAtual(ordem);
            Assert.Equal(2, progresso.CodigoOrdemManutencao);
            Assert.Equal(EStatus.Concluido, progresso.StatusProgresso);
            // With no current stage the progress still carries a Produto object, but its code is
            // null.
            Assert.Null(progresso.Produto.Codigo);
        }
    }
}

/*
 * Exercises the production-order screen from end to end through its own key, mouse and Enter
 * handlers. It covers creating an order from engineering 1 and lot 1, rescaling it by loads,
 * adding and deleting items, then starting, posting, pausing, concluding, reopening, cancelling,
 * costing, printing and reprinting labels. The constructor reshapes engineering 1 and stores it
 * before the screen opens, so every test starts from the same plan. Protected On* handlers are
 * raised by reflection. Answers for message boxes and child windows are queued on dialogos before
 * the key or click that opens them. Stored orders are reread through ColecaoDocumentos to check
 * what was persisted. NovaOrdem, OrdemIniciada and OrdemComSaida build on one another, each
 * leaving the screen on the order it made.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SabreFramework.DataAccess;
using Xunit;
using ZennoVio.CIH_WinForms.Consultas;
using ZennoVio.CIH_WinForms.Configurações;
using ZennoVio.CIH_WinForms.Movimentos;
using ZennoVio.Controladores.Movimentos;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using ZennoVio.DominioProblema.Movimentos;

namespace Tests.Industria
{
    /// <summary>
    /// Production orders driven through their screen and its posting screen. Orders are made from
    /// the sample engineering 1 (the "Gabinete Metálico" on plan 1: "Corte e Dobra", then "Montagem
    /// e Pintura", the finished-goods output) and the sample lot 1.
    /// </summary>
    public class OrdemProducaoTests : AmbienteIndustria
    {
        /// <summary>
        /// The one screen every helper and test works on; xUnit builds a new class instance per
        /// test, so each test gets a fresh, freshly shown screen.
        /// </summary>
        private readonly TelaOrdemProducao tela;

        public OrdemProducaoTests()
        {
            // Set before anything is parsed or shown: the test's "0,5", the expected "20,0000" and
            // the short-date prefix only match under pt-BR, where decimal.Parse("0,5") gives 0.5.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
            // Engineering 1 as these tests need it: one raw material (on the first centre) and no
            // other item, a control required at the start on the first centre, the finished goods
            // leaving at the second.
            var engenharias = new ColecaoDocumentos<EngenhariaProduto>();
            EngenhariaProduto engenharia = engenharias.ObterPorCodigo(1);
            List<ICentroTrabalho> centros = engenharia.Plano.CentrosTrabalho;
            // Captured before the loop so RemoveAll can keep this one instance on the first
            // centre; no other centre holds it, so their raw materials all go.
            IMateriaPrima chapa = centros[0].MateriasPrimas[0];
            centros.ForEach(c =>
            {
                c.SaidaPA = 0;
                c.Controles = new List<ControleComponente>();
                c.MateriasPrimas.RemoveAll(m => m != chapa);
                c.ProdutosIntermediarios.Clear();
                c.Refugos.Clear();
                c.MaoDeObras.Clear();
            });
            engenharia.ProdutoSimilares.Clear();
            // This start-required control is what makes the first F5 in OrdemIniciada refuse and
            // offer to post controls.
            centros[0].Controles.Add(new ControleComponente { CodigoTipoControle = 1, NomeTipoControle = "Controle Dimensional", ObrigatorioInicio = true });
            centros[1].SaidaPA = 1;
            // Stored before the screen exists, so the engineering lookup in each test loads this
            // reshaped plan.
            engenharias.Salvar(engenharia);
            tela = new TelaOrdemProducao();
            // Shown here because Control.Visible only reports true when the form itself is
            // visible, which the per-load button check in the raw-material test needs.
            tela.Show();
        }

        /// <summary>
        /// Fetches the screen's field called nome through Campo; T must fit the field's type, or
        /// the caller's cast fails.
        /// </summary>
        private T C<T>(string nome) { return Campo<T>(tela, nome); }
        /// <summary>
        /// Works for any control kind, so combos, labels and buttons are all read by their Text.
        /// </summary>
        private string Texto(string nome) { return C<Control>(nome).Text; }

        /// <summary>
        /// Looks up a non-public instance method with exactly one parameter of the argument's
        /// runtime type and calls it. KeyPressEventArgs finds OnKeyPress(KeyPressEventArgs), for
        /// example. If no such method exists, GetMethod gives null and the call fails. An exception
        /// thrown by the handler reaches the test wrapped in TargetInvocationException.
        /// </summary>
        private static void Evento(Control controle, string metodo, object argumento)
        {
            controle.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { argumento.GetType() }, null)
                .Invoke(controle, new[] { argumento });
        }

        /// <summary>
        /// A null texto keeps whatever the box holds, while "" empties it first (the lot lookup
        /// relies on the latter).
        /// </summary>
        private static void Enter(Control caixa, string texto = null)
        {
            if (texto != null)
                caixa.Text = texto;
            // A carriage-return key press is the Enter key that the screen's boxes act on, such as
            // looking a code up.
            Evento(caixa, "OnKeyPress", new KeyPressEventArgs('\r'));
        }

        private void Aba(string nome)
        {
            // Both the tab control and the page are fetched by field name, so a page the screen
            // never declares fails the lookup rather than being added.
            C<TabControl>("tabOrdem").SelectedTab = C<TabPage>(nome);
        }

        private DataGridView Linha(string grade, int linha)
        {
            DataGridView grid = C<DataGridView>(grade);
            // Making a cell current selects the row, and the tests rely on the screen following
            // it, as in choosing which centre new items go to; an index past the last row throws.
            grid.CurrentCell = grid.Rows[linha].Cells[0];
            // The grid is returned so a caller can pass it straight to Evento for a key press on
            // that row.
            return grid;
        }

        /// <summary>A right click on the row, then the context menu's item.</summary>
        private void Menu(string grade, int linha, int item)
        {
            DataGridView grid = Linha(grade, linha);
            // With false the full rectangle of cell 0 on that row is used; the click goes 4 pixels
            // inside its corner so it lands on the row itself.
            Rectangle celula = grid.GetCellDisplayRectangle(0, linha, false);
            Evento(grid, "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, celula.X + 4, celula.Y + 4, 0));
            ContextMenuStrip menu = C<ContextMenuStrip>("contextMenuOP");
            // Fails at once if the right click did not open the menu, for instance if the row was
            // not one the screen reacts to.
            Assert.True(menu.Visible);
            menu.Items[item].PerformClick();
            // Closed after the item runs, so the next Menu call starts from a closed menu.
            menu.Close();
        }

        private static OrdemProducao Gravada(long codigo)
        {
            // A new collection per call reads the order back from the store, so assertions see
            // what was persisted rather than the screen's own objects.
            return new ColecaoDocumentos<OrdemProducao>().ObterPorCodigo(codigo);
        }

        private static void Gravar(OrdemProducao ordem)
        {
            // Used to change a stored order behind the screen, which keeps what it loaded until F1
            // reloads it.
            new ColecaoDocumentos<OrdemProducao>().Salvar(ordem);
        }

        /// <summary>
        /// Runs the action after the answer returns: the responder's timer does not tick again
        /// while an answer runs, so a click that opens a message box must not run inside it.
        /// </summary>
        private static void Depois(Form janela, Action acao)
        {
            // BeginInvoke throws if the window has no handle yet, so this is only called from a
            // responder that already has the window displayed.
            janela.BeginInvoke(acao);
        }

        /// <summary>The posting screen's answer: fills the named boxes, then Salvar.</summary>
        private RespondedorDialogos Apontar(params string[] campos)
        {
            // campos holds name/value pairs: an odd count runs past the end, and a name that
            // matches no control makes Find's [0] throw. The first match in the window, searched
            // recursively, gets the text. The responder is returned so callers can chain more
            // answers, and it must be queued before the action that opens the posting screen.
            return dialogos.Janela<TelaApontamento>(t =>
            {
                for (int i = 0; i < campos.Length; i += 2)
                    t.Controls.Find(campos[i], true)[0].Text = campos[i + 1];
                Depois(t, () => Clicar(Campo<Button>(t, "btnSalvar")));
            });
        }

        /// <summary>Engineering 1 by Enter on its code, lot 1, the loads; saved with F6.</summary>
        private long NovaOrdem(string cargas = "2", bool sequenciada = false)
        {
            // The engineering goes in first, since it fills the plan, product and units that the
            // rest of the order uses.
            Enter(C<TextBox>("txtCodigoEngenharia"), "1");
            // The number follows the loads, so the default order is "OP-2", the name that later
            // queries pick.
            C<TextBox>("txtNumeroOP").Text = "OP-" + cargas;
            C<TextBox>("txtCodigoLote").Text = "1";
            C<CheckBox>("chkProducaoSequenciada").Checked = sequenciada;
            // OnEnter is raised before the loads are typed, the same order the rescaling test
            // follows every time it changes the loads.
            Evento(C<TextBox>("txtQuantidadeCarga"), "OnEnter", EventArgs.Empty);
            Enter(C<TextBox>("txtQuantidadeCarga"), cargas);
            Tecla(tela, Keys.F6);
            // After a refused save txtCodigo stays "0", so the result is 0 rather than an
            // exception.
            return long.Parse(Texto("txtCodigo"));
        }

        /// <summary>Posts the required start controls (answering Yes to the offer), then starts.</summary>
        private long OrdemIniciada(bool sequenciada = false)
        {
            long codigo = NovaOrdem("2", sequenciada);
            // The first F5 only posts the controls: it refuses the start, the Yes accepts the
            // offer, and every control row is ticked and saved.
            dialogos.MessageBox(DialogResult.Yes).Janela<TelaApontamento>(t =>
            {
                foreach (DataGridViewRow linha in Campo<DataGridView>(t, "gridControles").Rows)
                    linha.Cells["Apontado"].Value = true;
                Depois(t, () => Clicar(Campo<Button>(t, "btnSalvar")));
            });
            Tecla(tela, Keys.F5);
            // The second F5 opens the posting screen for the start itself, and the empty answer
            // just saves it.
            Apontar();
            Tecla(tela, Keys.F5);
            return codigo;
        }

        private long OrdemComSaida()
        {
            long codigo = OrdemIniciada();
            // Third use of the posting screen on this order: 20 units, lot L-77, gross 44 and net
            // 40, saved once the output button opens it.
            Apontar("txtQuantidade", "20", "txtLote", "L-77", "txtPesoBruto", "44", "txtPesoLiquido", "40");
            Clicar(C<Button>("btnAddApontamentoPA"));
            return codigo;
        }

        [Fact]
        public void Nova_ordem_da_engenharia_com_lote_reescalada_gravada_e_achada_com_F1()
        {
            Enter(C<TextBox>("txtCodigoEngenharia"), "1");
            Assert.Equal("Gabinete Metálico", Texto("txtNomePA"));
            Assert.Equal("Fabricação de Gabinetes", Texto("txtNomePlano"));
            Assert.Equal("1 | Unidade - UN", Texto("cbUnidadesPA"));
            // Queued before the lot lookup: Enter on an empty lot code opens the movement query,
            // and the row "Lote Jan" brings code 1 back.
            dialogos.Janela<TelaConsultaMovimentos>(t => Escolher(t, "Lote Jan"));
            Enter(C<TextBox>("txtCodigoLote"), "");
            Assert.Equal("1", Texto("txtCodigoLote"));

            // Taken from the screen's binding source, so rescaling shows up on this same centre
            // object.
            ICentroTrabalho corte = (ICentroTrabalho)C<BindingSource>("centrosTrabalhoBindingSource")[0];
            // Baseline amounts before any loads are typed, against which 2, 30 and 3 loads are
            // compared.
            decimal mp = corte.MateriasPrimas[0].Quantidade, custo = corte.CustoOperacao;
            TimeSpan tempo = Horas(corte.TempoProducao);
            Evento(C<TextBox>("txtQuantidadeCarga"), "OnEnter", EventArgs.Empty);
            Enter(C<TextBox>("txtQuantidadeCarga"), "2");
            Assert.Equal(2 * mp, corte.MateriasPrimas[0].Quantidade);
            Assert.Equal(2 * custo, corte.CustoOperacao);
            // The total gives the loads: 30 loads put the centre past 24 hours, and back to 3 loads
            // those hours are read as hours.
            string total = (30 * decimal.Parse(Texto("txtQtdePorCarga"))).ToString();
            Enter(C<TextBox>("txtQtdeTotal"), total);
            Assert.Equal(30m, decimal.Parse(Texto("txtQuantidadeCarga")));
            // Horas accepts hours past 23, so 30 times a 1:30 time is compared as 45 hours, not
            // wrapped at a day.
            Assert.Equal(30 * tempo.Ticks, Horas(corte.TempoProducao).Ticks);
            Evento(C<TextBox>("txtQuantidadeCarga"), "OnEnter", EventArgs.Empty);
            Enter(C<TextBox>("txtQuantidadeCarga"), "3");
            Assert.Equal(3 * tempo.Ticks, Horas(corte.TempoProducao).Ticks);
            Assert.Equal(3 * mp, corte.MateriasPrimas[0].Quantidade);
            // Zero loads are refused and the last loads come back; a total over zero per load does nothing.
            Enter(C<TextBox>("txtQuantidadeCarga"), "0");
            Assert.Equal("Informe uma quantidade válida!", dialogos.Mensagens.Last());
            Assert.Equal(3m, decimal.Parse(Texto("txtQuantidadeCarga")));
            string porCarga = Texto("txtQtdePorCarga");
            // With zero per load the total cannot be split into loads, so this Enter must leave
            // the loads and amounts at 3; the old value is put back after.
            C<TextBox>("txtQtdePorCarga").Text = "0";
            Enter(C<TextBox>("txtQtdeTotal"), total);
            C<TextBox>("txtQtdePorCarga").Text = porCarga;
            Evento(C<TextBox>("txtQuantidadeCarga"), "OnEnter", EventArgs.Empty);
            Enter(C<TextBox>("txtQuantidadeCarga"), "3");
            Assert.Equal(3 * mp, corte.MateriasPrimas[0].Quantidade);

            C<TextBox>("txtNumeroOP").Text = "OP-100";
            // The save is done after Entrar(Operador).
            Entrar(Operador);
            Tecla(tela, Keys.F6);
            Assert.Equal("Ordem de Produção salva com sucesso!", dialogos.Mensagens.Last());
            Assert.Equal("1", Texto("txtCodigo"));
            OrdemProducao gravada = Gravada(1);
            // Compared as one array so a single failure reports number, engineering, lot, quantity
            // (the 3 loads) and status together.
            Assert.Equal(new object[] { "OP-100", 1L, 1L, 3m, EStatus.AGUARDANDO_INICIO }, new object[] { gravada.Numero, gravada.CodigoVinculoEngenharia, gravada.CodigoVinculoLote, gravada.Quantidade, gravada.Status });
            // The order keeps its own copy of the plan, with movement codes of its own.
            Assert.Equal(3 * mp, gravada.Plano.CentrosTrabalho[0].MateriasPrimas[0].Quantidade);
            Assert.True(gravada.Plano.CentrosTrabalho.All(c => c.CodigoNoMovimento > 0));

            // F4 clears the screen back to code 0 before the order is found again with F1 and the
            // query's "OP-100" row.
            Tecla(tela, Keys.F4);
            Assert.Equal("0", Texto("txtCodigo"));
            dialogos.Janela<TelaConsultaMovimentos>(t => Escolher(t, "OP-100"));
            Tecla(tela, Keys.F1);
            Assert.Equal("OP-100", Texto("txtNumeroOP"));
            Assert.Equal("AGUARDANDO INÍCIO", Texto("cbStatusOperacao"));
            Assert.Equal("Iniciar Produção", Texto("BtnApontamento"));
        }

        private static TimeSpan Horas(string tempo)
        {
            // Expects exactly three parts. The TimeSpan constructor carries extra hours into days,
            // so "0045:30:00" gives a TotalHours of 45.5, and fewer parts throw.
            string[] partes = tempo.Split(':');
            return new TimeSpan(int.Parse(partes[0]), int.Parse(partes[1]), int.Parse(partes[2]));
        }

        [Fact]
        public void Sem_lote_ou_com_quantidade_zero_avisa_e_nada_grava()
        {
            Enter(C<TextBox>("txtCodigoEngenharia"), "1");
            // Only the engineering is set, so the missing lot is the first refusal.
            Tecla(tela, Keys.F6);
            Assert.Equal("Informe um código de Lote de Produção válido para a ordem de produção!", dialogos.Mensagens.Last());

            C<TextBox>("txtCodigoLote").Text = "1";
            // With a lot now present, the zero loads are what refuses the second save.
            C<TextBox>("txtQuantidadeCarga").Text = "0";
            Tecla(tela, Keys.F6);
            Assert.Equal("Informe uma quantidade maior que zero para a ordem de produção!", dialogos.Mensagens.Last());
            Assert.Empty(new ColecaoDocumentos<OrdemProducao>().ObterTodos());
            Assert.Equal("0", Texto("txtCodigo"));

            // A save the controller refuses (the order is gone) keeps what was typed.
            long codigo = NovaOrdem();
            // Deleted straight from the store while the screen still holds the order, so the next
            // F6 goes to a record that no longer exists.
            new ColecaoDocumentos<OrdemProducao>().Excluir(codigo);
            C<TextBox>("txtNumeroOP").Text = "OP-9";
            Tecla(tela, Keys.F6);
            Assert.Equal("Ordem de Produção não encontrada!", dialogos.Mensagens.Last());
            Assert.Equal("OP-9", Texto("txtNumeroOP"));
        }

        [Fact]
        public void Codigo_desconhecido_e_grade_vazia_nao_derrubam_a_tela()
        {
            // A cleared screen: the empty loads box entered, Delete on the empty grids.
            Evento(C<TextBox>("txtQuantidadeCarga"), "OnEnter", EventArgs.Empty);
            // Three Yes answers are queued in case a delete on an empty grid asked to confirm; the
            // empty message list shows none did.
            dialogos.MessageBox(DialogResult.Yes).MessageBox(DialogResult.Yes).MessageBox(DialogResult.Yes);
            foreach (var grade in new[] { "gridMPMateriaPrima", "gridPIProdutoAcabado", "dataGridProductSimilar", "gridMOMaoDeObra" })
                Evento(C<DataGridView>(grade), "OnKeyDown", new KeyEventArgs(Keys.Delete));
            Assert.Empty(dialogos.Mensagens);

            Enter(C<TextBox>("txtCodigoEngenharia"), "1");
            foreach (var caixa in new[] { "TxtCodigoRefugo", "txtCodigoPI", "txtCodigoMP" })
                Enter(C<TextBox>(caixa), "9999");
            Assert.Equal(new[] { "", "", "" }, new[] { Texto("TxtNomeRefugo"), Texto("txtNomePI"), Texto("txtNomeMP") });
        }

        [Fact]
        public void Unidade_de_producao_escolhida_nos_combos()
        {
            // Each product's production unit comes after another unit.
            var produtos = new ColecaoDocumentos<ProdutoERP>();
            foreach (ProdutoERP produto in produtos.ObterTodos())
            {
                // Put at index 0 so the production unit is no longer each product's first unit;
                // the combos must still choose it.
                produto.Unidades.Insert(0, new SabreSuite.SabreAutomacao.PrototipoCriador.Criadores.DominioProblema.UnidadeMedida { Codigo = 9, Nome = "Fardo", Sigla = "FD" });
                produtos.Salvar(produto);
            }
            Enter(C<TextBox>("txtCodigoEngenharia"), "1");
            string daEngenharia = Texto("cbUnidadesPA");
            NovaOrdem();
            Assert.Equal(new[] { "1 | Unidade - UN", "1 | Unidade - UN" }, new[] { daEngenharia, Texto("cbUnidadesPA") });
            Enter(C<TextBox>("txtCodigoMP"), "1002");
            Enter(C<TextBox>("txtCodigoPI"), "3001");
            Enter(C<TextBox>("TxtCodigoRefugo"), "4001");
            Enter(C<TextBox>("txtCodigoProductSimilar"), "2002");
            // The scrap item 4001 is expected in unit 2 and the others in unit 1, whatever their
            // positions in the list.
            Assert.Equal(new[] { "1 | Unidade - UN", "1 | Unidade - UN", "2 | Quilograma - KG", "1 | Unidade - UN" },
                new[] { Texto("cbUnidadeMP"), Texto("cbUnidadePI"), Texto("CbUnidadeRefugo"), Texto("cbUnidadeSimilar") });
        }

        [Fact]
        public void Apontamento_de_refugo_traz_a_quantidade_da_linha_de_refugo()
        {
            var engenharias = new ColecaoDocumentos<EngenhariaProduto>();
            EngenhariaProduto engenharia = engenharias.ObterPorCodigo(1);
            // 0.5 per load on the first centre; with the default 2 loads the posting should offer
            // 0.5 × 2 = 1.
            engenharia.Plano.CentrosTrabalho[0].Refugos.Add(new Refugo { Codigo = 4001, Nome = "Apara de Chapa", Quantidade = 0.5m });
            engenharias.Salvar(engenharia);
            OrdemIniciada();
            Aba("tabRefugo");
            Linha("gridRefCentroTrabalho", 0);
            string quantidade = null;
            // Reads the offered quantity and closes the posting screen without saving, so nothing
            // is posted.
            dialogos.Janela<TelaApontamento>(t => { quantidade = Campo<TextBox>(t, "txtQuantidade").Text; t.Close(); });
            // Menu item 0 on the first scrap row is the posting action.
            Menu("gridRefugo", 0, 0);
            Assert.Equal(1m, decimal.Parse(quantidade));
        }

        [Fact]
        public void Itens_adicionados_e_excluidos_enquanto_aguardam()
        {
            long codigo = NovaOrdem();
            Aba("tabMateriaPrima");
            // Row 1 is the second centre, so the raw material added next belongs to it and not to
            // the cutting centre.
            Linha("gridMPCentroTrabalho", 1);
            Enter(C<TextBox>("txtCodigoMP"), "1002");
            C<TextBox>("txtQuantidadeMP").Text = "16";
            Clicar(C<Button>("btnAddMP"));
            Aba("tabProdutoIntermediario");
            Linha("gridPICentroTrabalho", 1);
            Enter(C<TextBox>("txtCodigoPI"), "3001");
            C<TextBox>("txtQuantidadePI").Text = "2";
            Clicar(C<Button>("btnAddPI"));
            Aba("tabRefugo");
            Linha("gridRefCentroTrabalho", 0);
            Enter(C<TextBox>("TxtCodigoRefugo"), "4001");
            // A pt-BR decimal, read as 0.5 under the culture set in the constructor.
            C<TextBox>("TxtQuantidadeRefugo").Text = "0,5";
            // The asserts below expect index 2 to be Inutilizavel and index 1 to be Perda.
            C<ComboBox>("cboTipoRefugo").SelectedIndex = 2;
            C<ComboBox>("cboTipoTratamentoRefugo").SelectedIndex = 1;
            Clicar(C<Button>("BtnAddRefugo"));
            Aba("tabMaoDeObra");
            Linha("gridMOCentroTrabalho", 1);
            Enter(C<TextBox>("txtMOCodigoOperador"), "2");
            // The same component twice: two entries, not one changed twice.
            Clicar(C<Button>("btnAddOperador"));
            Enter(C<TextBox>("txtMOCodigoOperador"), "2");
            Clicar(C<Button>("btnAddOperador"));
            Aba("tabSimilares");
            Enter(C<TextBox>("txtCodigoProductSimilar"), "2002");
            Clicar(C<Button>("btnAddProdutoSimilar"));
            // One F6 stores every addition at once; none were stored while they were being added.
            Tecla(tela, Keys.F6);

            OrdemProducao gravada = Gravada(codigo);
            ICentroTrabalho montagem = gravada.Plano.CentrosTrabalho[1];
            Assert.Equal(16m, montagem.MateriasPrimas.Single(m => m.Codigo == "1002").Quantidade);
            Assert.Equal("3001", montagem.ProdutosIntermediarios.Single().Codigo);
            Refugo refugo = (Refugo)gravada.Plano.CentrosTrabalho[0].Refugos.Single();
            Assert.Equal(new object[] { 0.5m, ETipoRefugo.Inutilizavel, ETipoTratamento.Perda }, new object[] { refugo.Quantidade, refugo.eTipoRefugo, refugo.eTipoTratamento });
            Assert.Equal(2, montagem.MaoDeObras.Count);
            // Different codes show the operator went in as two separate labour entries.
            Assert.NotEqual(montagem.MaoDeObras[0].Codigo, montagem.MaoDeObras[1].Codigo);
            Assert.Equal("2002", gravada.ProdutoSimilar.Single().Codigo);

            // Waiting items go, from the screen and from the stored order at once.
            Aba("tabMateriaPrima");
            Linha("gridMPCentroTrabalho", 1);
            // The confirmation answer is queued before each Delete that asks for one.
            dialogos.MessageBox(DialogResult.Yes);
            // The second centre holds only the added 1002, so its last row is that item.
            Evento(Linha("gridMPMateriaPrima", C<DataGridView>("gridMPMateriaPrima").Rows.Count - 1), "OnKeyDown", new KeyEventArgs(Keys.Delete));
            Aba("tabProdutoIntermediario");
            Linha("gridPICentroTrabalho", 1);
            dialogos.MessageBox(DialogResult.Yes);
            Evento(Linha("gridPIProdutoAcabado", 0), "OnKeyDown", new KeyEventArgs(Keys.Delete));
            Aba("tabMaoDeObra");
            Linha("gridMOCentroTrabalho", 1);
            // Keys other than Delete remove nothing.
            Evento(Linha("gridMOMaoDeObra", 0), "OnKeyDown", new KeyEventArgs(Keys.Down));
            // Only this Delete should remove a labour entry, leaving one of the two.
            Evento(Linha("gridMOMaoDeObra", 0), "OnKeyDown", new KeyEventArgs(Keys.Delete));
            Aba("tabSimilares");
            dialogos.MessageBox(DialogResult.Yes);
            Evento(Linha("dataGridProductSimilar", 0), "OnKeyDown", new KeyEventArgs(Keys.Delete));
            gravada = Gravada(codigo);
            montagem = gravada.Plano.CentrosTrabalho[1];
            Assert.DoesNotContain(montagem.MateriasPrimas, m => m.Codigo == "1002");
            Assert.Empty(montagem.ProdutosIntermediarios);
            Assert.Single(montagem.MaoDeObras);
            Assert.Empty(gravada.ProdutoSimilar);
        }

        [Fact]
        public void Inicio_recusado_sem_controles_iniciais_e_sem_saida_depois_aceito()
        {
            long codigo = NovaOrdem();
            // The controller is called directly to show the validation itself names the missing
            // control.
            OrdemProducao ordem = new ControladorOrdemProducao().ObterOrdemProducao(codigo);
            Assert.Contains("Controle Dimensional", new ControladorOrdemProducao().ValidarControlesInicioOrdemProducao(ordem).Mensagem);
            // Declining the offer leaves the start refused, with the refusal as the last message.
            dialogos.MessageBox(DialogResult.No);
            Tecla(tela, Keys.F5);
            Assert.Contains("controles iniciais exigidos que não foram apontados", dialogos.Mensagens.Last());

            // Offered and posted: the opening posting lists them by name. No work centre is the
            // finished-goods output meanwhile.
            ordem = Gravada(codigo);
            ordem.Plano.CentrosTrabalho.ForEach(c => c.SaidaPA = 0);
            Gravar(ordem);
            List<string> listados = null;
            dialogos.MessageBox(DialogResult.Yes).Janela<TelaApontamento>(t =>
            {
                DataGridView grid = Campo<DataGridView>(t, "gridControles");
                // The control names are read from the posting screen before the rows are ticked.
                listados = grid.Rows.Cast<DataGridViewRow>().Select(l => (string)l.Cells["Nome"].Value).ToList();
                foreach (DataGridViewRow linha in grid.Rows)
                    linha.Cells["Apontado"].Value = true;
                Depois(t, () => Clicar(Campo<Button>(t, "btnSalvar")));
            });
            Tecla(tela, Keys.F5);
            Assert.Contains("Controle Dimensional", listados);
            // After the posting the stored order passes the start-control validation.
            Assert.True(new ControladorOrdemProducao().ValidarControlesInicioOrdemProducao(Gravada(codigo)).Status);
            Tecla(tela, Keys.F5);
            // The start now fails on the missing finished-goods output, the other precondition.
            Assert.Contains("nenhum Centro de trabalho foi definido como Saida P. A.", dialogos.Mensagens.Last());

            ordem = Gravada(codigo);
            ordem.Plano.CentrosTrabalho[1].SaidaPA = 1;
            Gravar(ordem);
            dialogos.Janela<TelaConsultaMovimentos>(t => Escolher(t, "OP-2"));
            // F1 reloads the order from the store, so the restored output centre is seen before
            // the start.
            Tecla(tela, Keys.F1);
            Apontar();
            Tecla(tela, Keys.F5);
            ordem = Gravada(codigo);
            Assert.Equal(EStatus.EM_PRODUCAO, ordem.Status);
            Assert.Equal(EStatus.EM_PRODUCAO, ordem.Plano.CentrosTrabalho[0].Status);
            Assert.Equal("EM ANDAMENTO", Texto("cbStatusOperacao"));
            Assert.Equal("Lançar Apontamento", Texto("BtnApontamento"));
            // Starts with today's short date under pt-BR, the start being the posting just saved.
            Assert.StartsWith(DateTime.Today.ToShortDateString(), Texto("lblDataHoraInicio"));
        }

        [Fact]
        public void Componente_apontado_pelo_menu_e_materia_prima_por_carga()
        {
            // A sequenced order, so finishing one centre is expected to move the next one to
            // running.
            long codigo = OrdemIniciada(true);
            Aba("tabPlano");
            // Column 8 of the plan grid shows each centre's status as text.
            Assert.Equal("EmAndamento", C<DataGridView>("gridPPCentroTrabalho").Rows[0].Cells[8].Value);
            // 1 hour 30 minutes is the time posted when menu item 0 closes the first centre.
            Apontar("mskTempo", "0001:30:00");
            Menu("gridPPCentroTrabalho", 0, 0);
            OrdemProducao ordem = Gravada(codigo);
            Assert.Equal(EStatus.Concluido, ordem.Plano.CentrosTrabalho[0].Status);
            Assert.Equal(EStatus.Emandamento, ordem.Plano.CentrosTrabalho[1].Status);
            Assert.Equal("Concluido", C<DataGridView>("gridPPCentroTrabalho").Rows[0].Cells[8].Value);

            // Raw material: from the menu of the running centre's row, then one load's share.
            Aba("tabMateriaPrima");
            Linha("gridMPCentroTrabalho", 0);
            Linha("gridPPCentroTrabalho", 1);
            Linha("gridMPCentroTrabalho", 0);
            ICentroTrabalho corte = ordem.Plano.CentrosTrabalho[0];
            Assert.True(C<Button>("btnApontarMPPorCarga").Visible);
            Apontar();
            // The order has 2 loads, so one load's share is the stored quantity halved; 10 stored
            // would post 5.
            Clicar(C<Button>("btnApontarMPPorCarga"));
            ApontamentoProducao porCarga = new ControladorOrdemProducao().ObterApontamentos(codigo).Last();
            Assert.Equal(new object[] { corte.MateriasPrimas[0].Codigo, corte.MateriasPrimas[0].CodigoMPMov, corte.MateriasPrimas[0].Quantidade / 2 }, new object[] { porCarga.CodigoComponente, porCarga.CodigoComponenteMov, porCarga.Quantidade });
            // Column 5 of the raw-material grid shows the item has started.
            Assert.Equal("Iniciado", C<DataGridView>("gridMPMateriaPrima").Rows[0].Cells[5].Value);
        }

        [Fact]
        public void Saida_de_produto_acabado_atualiza_grade_totais_custos_e_progresso()
        {
            long codigo = OrdemIniciada();
            int progresso = C<ProgressBar>("PbProgressoOrdem").Value;
            // The output posting asserted row by row below.
            Apontar("txtQuantidade", "20", "txtLote", "L-77", "txtPesoBruto", "44", "txtPesoLiquido", "40");
            Clicar(C<Button>("btnAddApontamentoPA"));
            DataGridView saida = C<DataGridView>("gridSaidaPA");
            Assert.Equal(new object[] { codigo + "/3", "2001", "20,0000", "L-77", "2,0000" },
                new[] { 0, 3, 6, 7, 8 }.Select(i => saida.Rows[0].Cells[i].Value).ToArray());
            Assert.Equal("20,0000", Texto("txtQuantidadeTotalSaidaPA"));
            // One output posting moves the progress bar up by exactly one.
            Assert.Equal(progresso + 1, C<ProgressBar>("PbProgressoOrdem").Value);
            // Conclusion now waits only for the raw material.
            Assert.False(C<Button>("btnConcluirProducao").Enabled);
        }

        [Fact]
        public void Pausa_e_retomada()
        {
            long codigo = OrdemIniciada();
            // F8 pauses with a posting at 08:00, and the second F8 at 09:30 resumes.
            Apontar("mskHoraApontamento", "08:00:00");
            Tecla(tela, Keys.F8);
            Assert.Equal("Ordem de produção Pausada com sucesso!", dialogos.Mensagens.Last());
            Assert.Equal("PAUSADO", Texto("cbStatusOperacao"));
            Assert.Equal("Retomar Produção", Texto("btnPausarProducao"));
            Apontar("mskHoraApontamento", "09:30:00");
            Tecla(tela, Keys.F8);
            Assert.Equal("Ordem de produção Retomada com sucesso!", dialogos.Mensagens.Last());
            // Resuming stores Retomada, not the running status, and the button goes back to
            // offering a pause.
            Assert.Equal(EStatus.Retomada, Gravada(codigo).Status);
            Assert.Equal("Pausar Produção", Texto("btnPausarProducao"));
        }

        [Fact]
        public void Conclusao_e_reabertura()
        {
            long codigo = OrdemComSaida();
            // Conclusion is still off with only the output posted.
            Assert.False(C<Button>("btnConcluirProducao").Enabled);
            Aba("tabMateriaPrima");
            Linha("gridMPCentroTrabalho", 0);
            Linha("gridPPCentroTrabalho", 0);
            Apontar("txtQuantidade", "10");
            // Posting 10 of the raw material through the menu is what enables conclusion.
            Menu("gridMPMateriaPrima", 0, 0);
            Assert.True(C<Button>("btnConcluirProducao").Enabled);

            Apontar();
            // F7 concludes, through a posting screen that is just saved.
            Tecla(tela, Keys.F7);
            Assert.Equal(EStatus.Concluido, Gravada(codigo).Status);
            Assert.Equal("Reabrir Produção", Texto("btnConcluirProducao"));
            Assert.NotEqual("AGUARDANDO CONCLUSÃO", Texto("lblDataHoraConclusao"));
            Assert.Equal("Finalizado", Texto("BtnApontamento"));

            dialogos.MessageBox(DialogResult.Yes);
            // On a concluded order the same F7 reopens it after a Yes, clearing the conclusion
            // time back to its waiting label.
            Tecla(tela, Keys.F7);
            Assert.Equal("Ordem de Produção Reaberta com sucesso!", dialogos.Mensagens.Last());
            Assert.Equal("EM ANDAMENTO", Texto("cbStatusOperacao"));
            Assert.Equal("AGUARDANDO CONCLUSÃO", Texto("lblDataHoraConclusao"));
        }

        [Fact]
        public void Cancelamento_sob_permissao()
        {
            long codigo = NovaOrdem();
            Entrar(Operador);
            // Cancelling the permission request leaves the order waiting to start.
            dialogos.MessageBox(DialogResult.Yes).Janela<TelaSolicitacaoPermissao>(t => RespondedorDialogos.Fechar(t, DialogResult.Cancel));
            Tecla(tela, Keys.F3);
            Assert.Equal(EStatus.AGUARDANDO_INICIO, Gravada(codigo).Status);

            // The authorization runs once the permission window's handler has returned, with the
            // administrator's credentials.
            dialogos.MessageBox(DialogResult.Yes).Janela<TelaSolicitacaoPermissao>(t => Depois(t, () => Autorizar(t, Administrador, "admin")));
            Tecla(tela, Keys.F3);
            Assert.Equal("Ordem de Produção cancelada com sucesso!", dialogos.Mensagens.Last());
            Assert.Equal("CANCELADO", Texto("cbStatusOperacao"));
            // A cancelled order can no longer be cancelled again.
            Assert.False(C<Button>("btnCancelar").Enabled);
        }

        [Fact]
        public void Atualizacao_de_custos_compara_real_e_previsto()
        {
            long codigo = OrdemIniciada();
            Apontar("mskTempo", "0002:00:00");
            // Posts 2 real hours on the first centre before the costs are refreshed.
            BtnApontamento();
            // The Yes answers the confirmation that F9 asks for.
            dialogos.MessageBox(DialogResult.Yes);
            Tecla(tela, Keys.F9);
            Assert.Equal("Custos da Ordem de Produção atualizados com sucesso!", dialogos.Mensagens.Last());
            ICentroTrabalho corte = Gravada(codigo).Plano.CentrosTrabalho[0];
            DataGridViewRow linha = C<DataGridView>("gridCustos").Rows[0];
            // Predicted hours come from the stored centre time. They fill column 5, while column 3
            // holds the 2 real hours.
            decimal previstas = (decimal)Horas(corte.TempoProducao).TotalHours;
            Assert.Equal(new object[] { "Centro de Trabalho", corte.Nome, "2,0000", previstas.ToString("F4") },
                new[] { 0, 2, 3, 5 }.Select(i => linha.Cells[i].Value).ToArray());
            // Real cost is the predicted cost per hour times 2 real hours, rounded (decimal
            // rounding is to even); 300 over 3 predicted hours gives 200.
            Assert.Equal(Math.Round(corte.CustoOperacao / previstas * 2).ToString("F0"), linha.Cells[4].Value);
            Assert.NotEqual("0", Texto("txtCustoTotalProducao"));
        }

        private void BtnApontamento()
        {
            // Opens the posting screen queued just before it.
            Clicar(C<Button>("BtnApontamento"));
        }

        [Fact]
        public void Impressao_nos_dois_modelos()
        {
            NovaOrdem();
            var modelos = new List<string>();
            // Records each preview window's title, then closes it.
            Action<Form> relatorio = f => { modelos.Add(f.Text); RespondedorDialogos.Fechar(f, DialogResult.OK); };
            // Yes on F2 picks the model with postings, and No on the print button picks the plain
            // one; the expected order follows.
            dialogos.MessageBox(DialogResult.Yes).Quando(f => f.Text.StartsWith("Visualização"), relatorio);
            Tecla(tela, Keys.F2);
            dialogos.MessageBox(DialogResult.No).Quando(f => f.Text.StartsWith("Visualização"), relatorio);
            Clicar(C<Button>("btnImprimir"));
            Assert.Equal(new[] { "Visualização - OrdemProducaoComApontamentos.frx", "Visualização - OrdemProducaoImp.frx" }, modelos);
        }

        [Fact]
        public void Etiqueta_de_rastreabilidade_reimpressa_da_grade_de_saida()
        {
            OrdemComSaida();
            Aba("tabSaidaPA");
            string etiqueta = null;
            // The label text is read from the preview's first control, and the window is closed.
            dialogos.Quando(f => f is EtiquetaUtils.Preview, f => { etiqueta = f.Controls[0].Text; f.Close(); });
            // Item 1 of the output grid's menu reprints the label for that row.
            Menu("gridSaidaPA", 0, 1);
            Assert.Contains("7890000020011", etiqueta);
            Assert.Contains("Lote: L-77", etiqueta);
            Assert.Contains("Peso líquido: 40", etiqueta);
        }

        [Fact]
        public void Controles_do_componente_ficam_com_a_ordem()
        {
            long codigo = NovaOrdem();
            Aba("tabPlano");
            // Row 1 is the second centre, the one whose controls are edited.
            DataGridView grid = Linha("gridPPCentroTrabalho", 1);
            dialogos.Janela<TelaManutencaoControles>(t =>
            {
                // Type 2 is looked up with Enter and added as start-required.
                Enter(Campo<TextBox>(t, "txtCodigoTipoControle"), "2");
                Campo<CheckBox>(t, "chkObrigatorioInicio").Checked = true;
                Clicar(Campo<Button>(t, "btnAdicionar"));
                t.Close();
            });
            // Clicking the content of column 9 on row 1 opens the controls window queued above.
            Evento(grid, "OnCellContentClick", new DataGridViewCellEventArgs(9, 1));
            ControleComponente controle = Gravada(codigo).Plano.CentrosTrabalho[1].Controles.Single();
            Assert.Equal(new object[] { 2L, "Controle Visual", true }, new object[] { controle.CodigoTipoControle, controle.NomeTipoControle, controle.ObrigatorioInicio });
            // The engineering keeps its own.
            Assert.Empty(new ColecaoDocumentos<EngenhariaProduto>().ObterPorCodigo(1).Plano.CentrosTrabalho[1].Controles);
        }
    }
}

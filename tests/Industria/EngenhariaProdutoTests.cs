/*
 * Builds, loads, copies and deletes product engineerings through the engineering screen alone.
 * Each test checks both the boxes and grids on the screen and the engineering read back from the
 * store. The screen is created and shown in the constructor under pt-BR, so each test starts on an
 * empty engineering with Brazilian number formats. Helpers reach named controls through C, press
 * Enter by raising the protected OnKeyPress handler, switch tabs, and make a grid row current as a
 * click would. Answers for message boxes, lookups and permission windows are queued on dialogos
 * before the action that opens them, and the detail grids follow the work centre made current, so
 * a centre row is picked before adding items.
 */
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SabreFramework.DataAccess;
using Xunit;
using ZennoVio.CIH_WinForms.Cadastros;
using ZennoVio.CIH_WinForms.Configurações;
using ZennoVio.CIH_WinForms.Consultas;
using ZennoVio.CIH_WinForms.Movimentos;
using ZennoVio.Controladores.Cadastros;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Interfaces;

namespace Tests.Industria
{
    /// <summary>
    /// Product engineering driven through its screen. The sample store holds engineering 1: the
    /// "Gabinete Metálico" (2001) on plan 1, centres "Corte e Dobra" and "Montagem e Pintura".
    /// </summary>
    public class EngenhariaProdutoTests : AmbienteIndustria
    {
        private readonly TelaCadEngenhariaProduto tela;

        public EngenhariaProdutoTests()
        {
            // The program's start works in the Brazilian format.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
            // Created and shown once per test instance, since xUnit builds one instance for each
            // test.
            tela = new TelaCadEngenhariaProduto();
            tela.Show();
        }

        private T C<T>(string nome) { return Campo<T>(tela, nome); }
        private string Texto(string nome) { return C<Control>(nome).Text; }

        /// <summary>
        /// Optionally sets the text first, then runs the box's Enter handler, so a code box both
        /// receives its code and performs its lookup.
        /// </summary>
        private static void Enter(Control caixa, string texto = null)
        {
            if (texto != null)
                caixa.Text = texto;
            Evento(caixa, "OnKeyPress", new KeyPressEventArgs('\r'));
        }

        /// <summary>
        /// Finds the protected handler by name, using the argument's exact runtime type as its
        /// single parameter, so the overload for KeyPressEventArgs, KeyEventArgs or
        /// DataGridViewCellEventArgs is the one chosen. GetMethod gives null when no overload
        /// matches, and the call then throws.
        /// </summary>
        private static void Evento(Control controle, string metodo, object argumento)
        {
            controle.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { argumento.GetType() }, null)
                .Invoke(controle, new[] { argumento });
        }

        private void Aba(string nome)
        {
            // Selecting the page through the tab control raises the same page-change events a
            // click on the tab does.
            C<TabControl>("tabEngenharia").SelectedTab = C<TabPage>(nome);
        }

        /// <summary>Makes the row current, as a click on it does.</summary>
        private DataGridView Linha(string grade, int linha)
        {
            DataGridView grid = C<DataGridView>(grade);
            // Making a cell of the given row current moves the grid's current row there; an index
            // past the last row throws.
            grid.CurrentCell = grid.Rows[linha].Cells[grid.Columns.Count - 1];
            return grid;
        }

        private void Excluir(string grade, int linha)
        {
            // Makes the row current first, because the screen removes the current row when Delete
            // is raised on the grid.
            Evento(Linha(grade, linha), "OnKeyDown", new KeyEventArgs(Keys.Delete));
        }

        private void CarregarGravada()
        {
            // The lookup window F1 opens is answered with the "Gabinete Met" pick, which loads
            // engineering 1.
            dialogos.Janela<TelaConsultaCadastros>(t => Escolher(t, "Gabinete Met"));
            Tecla(tela, Keys.F1);
        }

        private static EngenhariaProduto Gravada(long codigo)
        {
            return new ColecaoDocumentos<EngenhariaProduto>().ObterPorCodigo(codigo);
        }

        /// <summary>
        /// Counts every stored engineering; the sample store starts with one.
        /// </summary>
        private static int Gravadas { get { return new ColecaoDocumentos<EngenhariaProduto>().ObterTodos().Count; } }

        [Fact]
        public void F1_carrega_a_engenharia_com_grades_e_custos()
        {
            CarregarGravada();

            Assert.Equal("1", Texto("txtCodigo"));
            Assert.Equal("Gabinete Metálico", Texto("txtNomePA"));
            Assert.Equal("1 | Unidade - UN", Texto("cbUnidadesPA"));
            Assert.Equal("Fabricação de Gabinetes", Texto("txtNomePlano"));
            // Load quantity 10 is shown with two decimals under pt-BR as "10,00".
            Assert.Equal("10,00", Texto("txtQtdePorCarga"));
            Assert.True(C<Button>("btnReaproveitar").Enabled);
            Assert.Equal(2, C<DataGridView>("gridPPCentroTrabalho").Rows.Count);
            Assert.Equal(2, C<DataGridView>("gridPPEstacaoTrabalho").Rows.Count);
            Assert.Equal("1001", C<DataGridView>("gridMPMateriaPrima").Rows[0].Cells[1].Value);
            // The detail grids follow the current work centre.
            Linha("gridPPCentroTrabalho", 1);
            Assert.Equal("Bancada de Montagem", C<DataGridView>("gridPPEstacaoTrabalho").Rows[0].Cells[3].Value);
            Assert.Equal(2, C<DataGridView>("gridPIProdutoAcabado").Rows.Count);
            Assert.Equal("Ana Lima", C<DataGridView>("gridMOMaoDeObra").Rows[0].Cells[1].Value);
            Assert.Single(C<DataGridView>("dataGridProductSimilar").Rows.Cast<DataGridViewRow>());
            // Centres, stations, machines, materials, intermediates, scrap and labour: 374,85 + 334,90,
            // per unit over 10 a load.
            Assert.Equal("710", Texto("txtCustoProducao"));
            Assert.Equal("71", Texto("txtCustoPorProduto"));
        }

        [Fact]
        public void Engenharia_nova_montada_na_tela_grava_e_carrega_igual()
        {
            // Enter on the finished-product code fills its name, and Enter on plan 1 fills the
            // centres that the tabs below work on.
            Enter(C<TextBox>("txtCodigoPA"), "2003");
            Enter(C<TextBox>("txtCodPlano"), "1");
            Assert.Equal("Armário de Aço", Texto("txtNomePA"));
            C<MaskedTextBox>("mskCiclo").Text = "0005:00:00";
            C<TextBox>("txtLoteMinimo").Text = "2";
            C<CheckBox>("chkProducaoSequenciada").Checked = true;
            C<TextBox>("txtQtdePorCarga").Text = "4";

            Aba("tabMateriaPrima");
            // The material added while centre row 0 is current goes to the first centre; the next
            // one, added with row 1 current, goes to the second, as the assertions on corte and
            // montagem show.
            Linha("gridMPCentroTrabalho", 0);
            Enter(C<TextBox>("txtCodigoMP"), "1001");
            C<TextBox>("txtQuantidadeMP").Text = "8";
            // Component index 1 links the material to station 11, stored as type "Estação
            // Trabalho" with code 11.
            C<ComboBox>("cbComponente").SelectedIndex = 1;
            Assert.Equal("Estação Trabalho | 11-|-Guilhotina", Texto("cbComponente"));
            Clicar(C<Button>("btnAddMP"));
            Linha("gridMPCentroTrabalho", 1);
            Enter(C<TextBox>("txtCodigoMP"), "1002");
            C<TextBox>("txtQuantidadeMP").Text = "16";
            Clicar(C<Button>("btnAddMP"));

            Aba("tabProdutoIntermediario");
            Enter(C<TextBox>("txtCodigoPI"), "3001");
            C<TextBox>("txtQuantidadePI").Text = "2";
            Clicar(C<Button>("btnAddPI"));

            Aba("tabRefugo");
            Linha("gridRefCentroTrabalho", 0);
            Enter(C<TextBox>("TxtCodigoRefugo"), "4001");
            // Percentage and quantity recompute each other on Enter, consistently with the load of
            // 4 set above: 5% of 4 is 0,2, and 0,4 over 4 is 10%.
            Enter(C<TextBox>("TxtPercentualRefugo"), "5");
            Assert.Equal("0,2000", Texto("TxtQuantidadeRefugo"));
            Enter(C<TextBox>("TxtQuantidadeRefugo"), "0,4");
            Assert.Equal("10,0000", Texto("TxtPercentualRefugo"));
            Clicar(C<Button>("BtnAddRefugo"));

            Aba("tabMaoDeObra");
            Linha("gridMOCentroTrabalho", 1);
            C<ComboBox>("cbMOComponente").SelectedIndex = 2;
            // Operator 3 is refused with that exact text, trailing space included; operator 2 is
            // accepted and is stored as Ana Lima.
            Enter(C<TextBox>("txtMOCodigoOperador"), "3");
            Assert.Equal("Operador inativo ou não encontrado! ", dialogos.Mensagens.Last());
            Enter(C<TextBox>("txtMOCodigoOperador"), "2");
            Clicar(C<Button>("btnAddOperador"));

            Aba("tabProdutoSimilar");
            Enter(C<TextBox>("txtCodigoProductSimilar"), "2002");
            Clicar(C<Button>("btnAddProdutoSimilar"));

            Tecla(tela, Keys.F6);
            Assert.Equal("Engenharia de produto cadastrada com sucesso!", dialogos.Mensagens.Last());
            // The new engineering gets code 2, one past the sample's single engineering.
            Assert.Equal("2", Texto("txtCodigo"));

            EngenhariaProduto e = Gravada(2);
            // TempoProducao keeps the mask text as typed, while LoteMinimo and QuantidadePorCarga
            // are decimals read from "2" and "4".
            Assert.Equal(new object[] { "2003", "0005:00:00", 2m, 4m, true }, new object[] { e.ProdutoAcabado.Codigo, e.TempoProducao, e.LoteMinimo, e.QuantidadePorCarga, e.ProducaoSequenciada });
            ICentroTrabalho corte = e.Plano.CentrosTrabalho[0], montagem = e.Plano.CentrosTrabalho[1];
            IMateriaPrima chapa = corte.MateriasPrimas.Single();
            // A total cost of 78.4 for 8 units means 9.8 a unit.
            Assert.Equal(new object[] { "1001", 8m, 78.4m, "Estação Trabalho", 11L }, new object[] { chapa.Codigo, chapa.Quantidade, chapa.CustoTotal, chapa.TipoComponenteVinculo, chapa.CodigoVinculoComponente });
            Assert.Equal("1002", montagem.MateriasPrimas.Single().Codigo);
            Assert.Equal(new[] { 0.4m, 10m }, new[] { corte.Refugos.Single().Quantidade, corte.Refugos.Single().Percentual });
            // Two intermediates totalling 170 means 85 each.
            Assert.Equal(170m, montagem.ProdutosIntermediarios.Single().CustoTotal);
            // The labour belongs to the centre selected on its own tab, pointing at the stored machine.
            IMaoDeObra mo = montagem.MaoDeObras.Single();
            Assert.Equal(new object[] { "Ana Lima", "Cabine de Pintura", 28.5m, montagem.Maquinas[0].CodigoNoMovimento }, new object[] { mo.NomeOperador, mo.NomeComponente, mo.CustoMaoDeObra, mo.CodigoCompMov });
            Assert.Equal("2002", e.ProdutoSimilares.Single().Codigo);

            // Loaded again, the screen shows what was built.
            Linha("gridMOCentroTrabalho", 0);
            Assert.Equal("1001", C<DataGridView>("gridMPMateriaPrima").Rows[0].Cells[1].Value);
            // FormattedValue applies the column's format under pt-BR, which uses a comma and two
            // decimal places.
            Assert.Equal("0,48", C<DataGridView>("gridRefugo").Rows[0].Cells[5].FormattedValue);
            Assert.Equal("4,00", Texto("txtQtdePorCarga"));
        }

        [Fact]
        public void Sem_produto_acabado_avisa_e_nada_grava()
        {
            // A code the lookup does not know leaves the fields blank.
            Enter(C<TextBox>("txtCodigoPA"), "9999");
            // The lookup of an unknown code empties the code box itself, not only the name, so F6
            // then finds no finished product.
            Assert.Equal("", Texto("txtCodigoPA"));
            Enter(C<TextBox>("txtCodPlano"), "1");
            Tecla(tela, Keys.F6);
            Assert.Equal("Um produto acabado deve ser informado!", dialogos.Mensagens.Single());

            // A code typed but never looked up is refused by the controller.
            C<TextBox>("txtCodigoPA").Text = "9999";
            Tecla(tela, Keys.F6);
            Assert.Equal("Produto acabado não encontrado!", dialogos.Mensagens.Last());
            // Neither attempt stores anything, so the sample's single engineering remains.
            Assert.Equal(1, Gravadas);
        }

        [Fact]
        public void Produto_similar_igual_ao_principal_repetido_ou_desconhecido_tem_sua_mensagem()
        {
            // The main product is set first so the similar-product check has a code to compare
            // against.
            Enter(C<TextBox>("txtCodigoPA"), "2001");
            TextBox codigo = C<TextBox>("txtCodigoProductSimilar");
            Button adicionar = C<Button>("btnAddProdutoSimilar");

            // The sequence gives three refusals: the main product itself, a second 2002, and 9999
            // typed without Enter. Only the first 2002 reaches the grid.
            Enter(codigo, "2001");
            Clicar(adicionar);
            Enter(codigo, "2002");
            Assert.True(adicionar.Enabled);
            Clicar(adicionar);
            Enter(codigo, "2002");
            Clicar(adicionar);
            codigo.Text = "9999";
            Clicar(adicionar);
            Assert.Equal(new[] { "Produto Similar não pode ser o mesmo do principal.", "Produto já adicionado.", "Produto não encontrado." }, dialogos.Mensagens);
            Assert.Single(C<DataGridView>("dataGridProductSimilar").Rows.Cast<DataGridViewRow>());

            // A key the code box rejects leaves Add disabled.
            Enter(codigo, "2003");
            // The key is raised directly on the box; the box rejects it and disables Add even
            // though a valid code was looked up before.
            Evento(codigo, "OnKeyPress", new KeyPressEventArgs('x'));
            Assert.False(adicionar.Enabled);
        }

        [Fact]
        public void Codigo_desconhecido_quantidade_invalida_e_delete_em_grade_vazia_nao_derrubam_a_tela()
        {
            // Codes that match no record leave the boxes blank.
            Enter(C<TextBox>("txtCodPlano"), "9999");
            Assert.Equal("", Texto("txtNomePlano"));
            Enter(C<TextBox>("txtCodPlano"), "1");
            // Unknown codes in the intermediate, scrap and material boxes each leave their name
            // box empty.
            foreach (var caixa in new[] { "txtCodigoPI", "TxtCodigoRefugo", "txtCodigoMP" })
                Enter(C<TextBox>(caixa), "9999");
            Assert.Equal(new[] { "", "", "" }, new[] { Texto("txtNomePI"), Texto("TxtNomeRefugo"), Texto("txtNomeMP") });

            // An intermediate with a quantity that is no number is not added.
            Aba("tabProdutoIntermediario");
            Linha("gridPICentroTrabalho", 0);
            Enter(C<TextBox>("txtCodigoPI"), "3001");
            // "abc" cannot be read as a number, so Add adds no row.
            C<TextBox>("txtQuantidadePI").Text = "abc";
            Clicar(C<Button>("btnAddPI"));
            Assert.Equal(0, C<DataGridView>("gridPIProdutoAcabado").Rows.Count);

            // Delete on an empty grid asks nothing and removes nothing.
            dialogos.MessageBox(DialogResult.Yes).MessageBox(DialogResult.Yes).MessageBox(DialogResult.Yes).MessageBox(DialogResult.Yes);
            // On a new engineering all five grids are empty, so no Delete has a current row to
            // remove.
            foreach (var grade in new[] { "dataGridProductSimilar", "gridMPMateriaPrima", "gridPIProdutoAcabado", "gridRefugo", "gridMOMaoDeObra" })
                Evento(C<DataGridView>(grade), "OnKeyDown", new KeyEventArgs(Keys.Delete));
            Assert.Empty(dialogos.Mensagens);
        }

        [Fact]
        public void Delete_remove_a_linha_e_da_gravacao_quando_gravada()
        {
            CarregarGravada();
            Aba("tabMateriaPrima");
            Linha("gridMPCentroTrabalho", 0);
            // 1004 becomes a third, unsaved row in the material grid of centre row 0.
            Enter(C<TextBox>("txtCodigoMP"), "1004");
            Clicar(C<Button>("btnAddMP"));
            Assert.Equal(3, C<DataGridView>("gridMPMateriaPrima").Rows.Count);

            dialogos.MessageBox(DialogResult.Yes).MessageBox(DialogResult.Yes).MessageBox(DialogResult.Yes);
            // Row 2 is removed before row 0 so that index 2 still points at the added row;
            // removing row 0 first would shift it to index 1.
            Excluir("gridMPMateriaPrima", 2);
            Excluir("gridMPMateriaPrima", 0);
            Assert.Equal("1003", C<DataGridView>("gridMPMateriaPrima").Rows.Cast<DataGridViewRow>().Single().Cells[1].Value);
            // Removing a row of a loaded engineering also removes it from the store, without F6.
            Assert.Equal("1003", Gravada(1).Plano.CentrosTrabalho[0].MateriasPrimas.Single().Codigo);

            Aba("tabProdutoSimilar");
            Excluir("dataGridProductSimilar", 0);
            Assert.Empty(Gravada(1).ProdutoSimilares);

            Aba("tabMaoDeObra");
            Excluir("gridMOMaoDeObra", 0);
            Assert.Empty(Gravada(1).Plano.CentrosTrabalho[0].MaoDeObras);
        }

        [Fact]
        public void F4_exclui_depois_do_sim_e_da_permissao()
        {
            Entrar(Operador);
            CarregarGravada();
            // No stops the deletion before any permission request; the later Yes leads to the
            // permission window, which the administrator answers.
            dialogos.MessageBox(DialogResult.No);
            Tecla(tela, Keys.F4);
            Assert.Equal(1, Gravadas);

            dialogos.MessageBox(DialogResult.Yes).Janela<TelaSolicitacaoPermissao>(t => Autorizar(t, Administrador, "admin"));
            Tecla(tela, Keys.F4);
            Assert.Equal(0, Gravadas);
            Assert.Equal("Engenharia de produto excluída com sucesso!", dialogos.Mensagens.Last());
            Assert.Equal("0", Texto("txtCodigo"));
        }

        [Fact]
        public void Gravar_sem_permissao_nada_grava()
        {
            Entrar(Operador);
            CarregarGravada();
            C<TextBox>("txtLoteMinimo").Text = "99";
            // Cancelling the permission window leaves the stored minimum lot at 5, although the
            // screen shows 99.
            dialogos.Janela<TelaSolicitacaoPermissao>(t => Clicar(Campo<Button>(t, "btnCancelar")));
            Tecla(tela, Keys.F6);
            Assert.Equal(5m, Gravada(1).LoteMinimo);
        }

        [Fact]
        public void F5_reaproveita_a_gravada_como_nova_com_outro_codigo()
        {
            CarregarGravada();
            // F5 keeps the loaded engineering on screen but clears its code and finished product,
            // so the next save inserts a copy under a new code.
            Tecla(tela, Keys.F5);
            Assert.Equal(new[] { "0", "" }, new[] { Texto("txtCodigo"), Texto("txtCodigoPA") });
            Enter(C<TextBox>("txtCodigoPA"), "2003");
            Tecla(tela, Keys.F6);

            Assert.Equal("2", Texto("txtCodigo"));
            EngenhariaProduto original = Gravada(1), copia = Gravada(2);
            Assert.Equal("2003", copia.ProdutoAcabado.Codigo);
            // Compares the codes of the second centre's materials one by one: the copy holds the
            // same list in the same order.
            Assert.Equal(original.Plano.CentrosTrabalho[1].MateriasPrimas.Select(m => m.Codigo), copia.Plano.CentrosTrabalho[1].MateriasPrimas.Select(m => m.Codigo));
            // The copy's items are its own: deleting one leaves the original's.
            Assert.True(new ControladorCadEngenhariaProduto().ExcluirPSEng(copia.ProdutoSimilares[0]).Status);
            Assert.Single(Gravada(1).ProdutoSimilares);
        }

        [Fact]
        public void F2_mostra_a_ficha_tecnica()
        {
            CarregarGravada();
            string ficha = null;
            // Quando matches the report window by its title holding the report file name, reads
            // the text of its first control and closes the window so that F2 returns.
            dialogos.Quando(f => f.Text.Contains("FichaTecnicaProduto.frx"), f => { ficha = f.Controls[0].Text; f.Close(); });
            Tecla(tela, Keys.F2);
            // The report text must carry the report name, a machine of the plan and the product's
            // description.
            Assert.Contains("\"NomeRelatorio\": \"Ficha Tecnica\"", ficha);
            Assert.Contains("Prensa Dobradeira", ficha);
            Assert.Contains("Gabinete Metálico com Porta de Vidro", ficha);
        }

        [Fact]
        public void Controles_de_um_componente_voltam_com_a_engenharia()
        {
            CarregarGravada();
            // Handler for the controls window that the cell click opens. It adds type 1 as
            // mandatory at start, then tries type 1 again, which gives the duplicate message, and
            // closes the window.
            dialogos.Janela<TelaManutencaoControles>(t =>
            {
                Enter(Campo<TextBox>(t, "txtCodigoTipoControle"), "1");
                Campo<CheckBox>(t, "chkObrigatorioInicio").Checked = true;
                Clicar(Campo<Button>(t, "btnAdicionar"));
                Enter(Campo<TextBox>(t, "txtCodigoTipoControle"), "1");
                Clicar(Campo<Button>(t, "btnAdicionar"));
                t.Close();
            });
            DataGridView maquinas = Linha("gridPPMaquina", 0);
            // A content click on column 0 of the first machine row opens the controls window for
            // that machine.
            Evento(maquinas, "OnCellContentClick", new DataGridViewCellEventArgs(0, 0));
            Assert.Equal("Tipo de controle já adicionado.", dialogos.Mensagens.Single());
            Tecla(tela, Keys.F6);

            // A second, fresh screen loads the engineering from the store, so the checks below see
            // what was saved rather than what the first screen held in memory.
            var nova = new TelaCadEngenhariaProduto();
            nova.Show();
            dialogos.Janela<TelaConsultaCadastros>(t => Escolher(t, "Gabinete Met"));
            Tecla(nova, Keys.F1);
            // The machine binding source holds exactly one machine with a single control, so the
            // duplicate never reached it.
            ControleComponente controle = Campo<BindingSource>(nova, "maquinasBindingSource").Cast<IMaquina>().Single().Controles.Single();
            Assert.Equal(new object[] { 1L, "Controle Dimensional", true }, new object[] { controle.CodigoTipoControle, controle.NomeTipoControle, controle.ObrigatorioInicio });
        }
    }
}

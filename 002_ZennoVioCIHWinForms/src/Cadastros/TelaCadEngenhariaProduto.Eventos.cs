/*
 * Holds the event handlers for a product-engineering form whose in-memory `EngProd` object carries
 * a finished product, its similar products, and a plan of work centers. Each work center has
 * workstations, machines, raw materials, intermediate products, labor entries and scrap. Handlers
 * look items up through controllers and add or remove them in these lists. They then call
 * `ResetBindings` so the bound grids reread the changed data. Removing an item that already has a
 * stored code also asks `controlador` to delete it. Button cells in the grids open a modal
 * maintenance dialog built from a fresh `PreencherObjetoTela()` snapshot, and function keys repeat
 * the toolbar actions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SabreFramework.DominioProblema;
using ZennoVio.Controladores.Cadastros;
using ZennoVio.DominioProblema;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using ZennoVio.DominioProblema.Relatórios;
using ZennoVio.Utilitarios;

namespace ZennoVio.CIH_WinForms.Cadastros
{
    public partial class TelaCadEngenhariaProduto : Form
    {
        #region Metodos Internos

        /// <summary>
        /// Évento do botão btnAddProdutoSimilar para adicionar um produto ao grid de produtos similares
        /// </summary>
        private void btnAddProdutoSimilar_Click(object sender, EventArgs e)
        {
            // An empty code box skips the lookup entirely. It shows a hint and disables the add
            // button.
            if(txtCodigoProductSimilar.Text != "")
            {
                ControladorCadProdutoAcabado controladorProdutoAcabado = new ControladorCadProdutoAcabado();
                // The lookup runs before the self-reference check, but its result is used only
                // when the two codes differ.
                ProdutoAcabado produto = controladorProdutoAcabado.ObterProdutoAcabado(txtCodigoProductSimilar.Text);
                // The two boxes are compared as raw strings, not as parsed numbers, so only
                // identical text counts as the same product.
                if (txtCodigoProductSimilar.Text != txtCodigoPA.Text)
                {
                    if (produto != null)
                    {
                        if (produto.Codigo != null)
                        {
                            // A product is a duplicate when any entry already in
                            // `ProdutoSimilares` has the same `Codigo`. This `return` skips the
                            // final reset below, so the button stays enabled and the unit combo
                            // keeps its items.
                            if (EngProd.ProdutoSimilares.Where(x => x.Codigo == produto.Codigo).ToList().Count > 0)
                            {
                                MessageBox.Show("Produto já adicionado.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }

                            // The looked-up object itself is stored in the list.
                            // `ResetBindings(false)` then makes the similar-products grid reread
                            // the list without rebuilding its column schema.
                            EngProd.ProdutoSimilares.Add(produto);
                            produtoSimilaresBindingSource.ResetBindings(false);
                            
                            txtCodigoProductSimilar.Text = "";
                            txtNomeProductSimilar.Text = "";
                          }
                        else
                        {
                            // A found product with a null `Codigo` is refused. This `return` also
                            // bypasses the final button and combo reset.
                            MessageBox.Show("Código do produto inválido.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Produto não encontrado.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // On a failed lookup, the inputs are cleared and the button is disabled,
                        // so the user has to look up another code.
                        btnAddProdutoSimilar.Enabled = false;
                        txtCodigoProductSimilar.Text = "";
                        txtNomeProductSimilar.Text = "";
                    }
                }
                else
                {
                    MessageBox.Show("Produto Similar não pode ser o mesmo do principal.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    btnAddProdutoSimilar.Enabled = false;
                    txtCodigoProductSimilar.Text = "";
                    txtNomeProductSimilar.Text = "";
                }
            }
            else
            {
                MessageBox.Show("Consulta Inválida! Consulte um produto pressionando enter no campo código.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                btnAddProdutoSimilar.Enabled = false;
            }
            // Reached after a successful add and after the not-found, same-product and empty-code
            // paths. Disabling here means each add needs a new lookup first.
            btnAddProdutoSimilar.Enabled = false;
            // `DataSource` is cleared before `Items.Clear()` because WinForms refuses to change
            // `Items` directly while a data source is bound.
            cbUnidadeSimilar.DataSource = null;
            cbUnidadeSimilar.Items.Clear();
        }

        /// <summary>
        /// Évento do botão btnExcluir para excluir o cadastro
        /// </summary>
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Delegates to `Excluir`, the same routine F4 runs in the form's key handler.
            Excluir();
        }

        /// <summary>
        /// Évento do botão btnAddPI para adicionar um produto intermediário no grid de produtos intermediários
        /// </summary>
        private void btnAddPI_Click(object sender, EventArgs e)
        {
            // The name box, not the code box, gates the add, with a quantity that is a number in
            // the current culture. A typed code that was never looked up adds nothing.
            if (txtNomePI.Text != "" && UtlValidacao.IsNumeric(txtQuantidadePI.Text)) 
            {
                ControladorCadProdutoAcabado controladorProdutoAcabado = new ControladorCadProdutoAcabado();
                // The product is fetched again by the text in the code box, not taken from the
                // name box that passed the check.
                ProdutoAcabado pi = controladorProdutoAcabado.ObterProdutoAcabado(txtCodigoPI.Text);
                // Quantity and the average-cost flag are written onto the fetched object before it
                // is attached to a work center.
                pi.Quantidade = decimal.Parse(txtQuantidadePI.Text);
                pi.UtilizarCustoMedio = chkPICustoMedio.Checked;
                // The target work center is found by the grid's current row index, which must line
                // up with the order of `CentrosTrabalho`. For example, selecting the third row
                // adds to `CentrosTrabalho[2]`.
                EngProd.Plano.CentrosTrabalho[gridPICentroTrabalho.CurrentRow.Index].ProdutosIntermediarios.Add(pi);
                // Resetting the work-center source makes every grid bound through it redraw,
                // including the child grid of intermediates.
                centrosTrabalhoBindingSource.ResetBindings(false);
                

                txtCodigoPI.Text = "";
                txtNomePI.Text = "";
                cbUnidadePI.DataSource = null;
                cbUnidadePI.Items.Clear();
                // The quantity box is reset to zero in the four-decimal format, ready for the next
                // entry.
                txtQuantidadePI.Text = 0.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.QUATRO));
                // Focus returns to the code box so the next intermediate can be typed and looked
                // up with Enter.
                txtCodigoPI.Focus();
            }
        }

        /// <summary>
        /// Évento do txtCodigoPI para obter o produto intermediário
        /// </summary>
        private void txtCodigoPI_KeyPress(object sender, KeyPressEventArgs e)
        {
            // `KeyPress` delivers Enter as the carriage-return character, which is what
            // `(char)Keys.Enter` compares against.
            if (e.KeyChar == (char)Keys.Enter)
            {
                ObterProdutoIntermediario();
            }
        }

        /// <summary>
        /// Évento do botão btnSalvar para chamar método de salvar o cadastro
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // `PreencherObjetoTela` builds the object from the current control values, and that
            // object is what gets saved. F6 does the same.
            SalvarCadastro(PreencherObjetoTela());
        }

        /// <summary>
        /// Évento do botão btnPesquisar para consultar os cadastros cadastrados
        /// </summary>
        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            // Runs the same search as F1, with the same argument of zero.
            Pesquisar(0);
        }

        /// <summary>
        /// Évento do botão btnLimparTela para limpar os campos da tela
        /// </summary>
        private void btnLimparTela_Click(object sender, EventArgs e)
        {
            // Same action as F3 in the form's key handler.
            LimparTela();
        }

        /// <summary>
        /// Évento do gridPPCentroTrabalho para abrir a tela de obj. de produção de centro de trabalho
        /// </summary>
        private void gridPPCentroTrabalho_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            // `CellContentClick` fires for any cell content. Only a button column on a data row
            // opens the dialog, because header clicks arrive with `RowIndex` -1.
            if (grid.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex >= 0)
            {
                // The component code comes from the third cell (index 2) of the current row. It is
                // converted to text and then parsed as a `long`.
                long codigoComp = long.Parse(gridPPCentroTrabalho.CurrentRow.Cells[2].Value.ToString());

                // The dialog receives the "EP" tag, the screen type, the component code and a new
                // snapshot of the form. `ShowDialog` blocks this form until it closes.
                Movimentos.TelaManutencaoControles tela = new Movimentos.TelaManutencaoControles("EP", 
                                                                                                 ETipoTela.CENTRODETRABALHO, 
                                                                                                 codigoComp, 
                                                                                                 PreencherObjetoTela());
                tela.ShowDialog();
            }
        }

        /// <summary>
        /// Évento do txtQuantidadeMP para formatar o valor nas casa decimais deefinidas
        /// </summary>
        private void txtQuantidadeMP_Leave(object sender, EventArgs e)
        {
            double valor;
            // Only text that parses as a `double` is rewritten to four decimals. Unlike the scrap
            // fields, text that does not parse is left as typed.
            if (double.TryParse(txtQuantidadeMP.Text, out valor))
                txtQuantidadeMP.Text = double.Parse(txtQuantidadeMP.Text).ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.QUATRO));
        }

        /// <summary>
        /// Évento do txtLoteMinimo para formatar o valor nas casa decimais deefinidas
        /// </summary>
        private void txtLoteMinimo_Leave(object sender, EventArgs e)
        {
            double valor;
            // Same four-decimal rewrite as the raw-material quantity. Text that does not parse is
            // left untouched.
            if (double.TryParse(txtLoteMinimo.Text, out valor))
                txtLoteMinimo.Text = double.Parse(txtLoteMinimo.Text).ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.QUATRO));
        }

        /// <summary>
        /// Évento do txtQuantidadePI para formatar o valor nas casa decimais deefinidas
        /// </summary>
        private void txtQuantidadePI_Leave(object sender, EventArgs e)
        {
            double valor;
            // This normalises the value that `btnAddPI_Click` later reads with `decimal.Parse`.
            if (double.TryParse(txtQuantidadePI.Text, out valor))
            {   
                txtQuantidadePI.Text = double.Parse(txtQuantidadePI.Text).ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.QUATRO));
                
            }
        }

        /// <summary>
        /// Édento do gridMPMateriaPrima para abrir tela de objetivo de custo de matéria-prima
        /// </summary>
        private void gridMPMateriaPrima_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            if (grid.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex >= 0)
            {
                // For raw materials, the code is read from the second cell (index 1), not the
                // third as in the production-plan grids.
                long codigoMP = long.Parse(gridMPMateriaPrima.CurrentRow.Cells[1].Value.ToString());

                Movimentos.TelaManutencaoControles tela = new Movimentos.TelaManutencaoControles("EP",
                                                                                                 ETipoTela.MATERIAPRIMA, 
                                                                                                 codigoMP, 
                                                                                                 PreencherObjetoTela());
                tela.ShowDialog();
            }
            else 
            {
                // Any other click, including a header click on the button column, rebinds the
                // raw-material grid. It uses the list of the work center selected in
                // `gridMPCentroTrabalho`, read through the binding source's `List` rather than
                // from `EngProd` directly.
                CentroTrabalho ct = (CentroTrabalho)centrosTrabalhoBindingSource.List[gridMPCentroTrabalho.CurrentRow.Index];
                materiasPrimasBindingSource.DataSource = ct.MateriasPrimas;
            }
        }

        /// <summary>
        /// Évento do TxtCodigoRefugo para obter o refugo
        /// </summary>
        private void TxtCodigoRefugo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                // Enter triggers the scrap lookup, the same way the other code boxes work.
                ObterRefugo();
            }
        }

        /// <summary>
        /// Évento do botão BtnAddRefugo para adicionar o refugo no grid de refugo
        /// </summary>
        private void BtnAddRefugo_Click(object sender, EventArgs e)
        {          
            // The filled name box is the gate, but the scrap is fetched by parsing the code box as
            // a `long`.
            if (TxtNomeRefugo.Text != "")
            {
                ControladorCadRefugo controladorRefugo = new ControladorCadRefugo();
                Refugo refugo = controladorRefugo.ObterRefugoPorCodigo(long.Parse(TxtCodigoRefugo.Text));
                // Quantity and percentage are parsed as `decimal`. Their `Leave` handlers rewrite
                // any non-numeric text to zero once the user leaves those fields.
                refugo.Quantidade = decimal.Parse(TxtQuantidadeRefugo.Text);
                refugo.Percentual = decimal.Parse(TxtPercentualRefugo.Text);

                // The scrap goes to the work center at the current row index of
                // `gridRefCentroTrabalho`.
                EngProd.Plano.CentrosTrabalho[gridRefCentroTrabalho.CurrentRow.Index].Refugos.Add(refugo);


                centrosTrabalhoBindingSource.ResetBindings(false);
            }

            // These resets run whether or not anything was added, so an add without a looked-up
            // name still clears the inputs.
            TxtCodigoRefugo.Text = "";
            TxtNomeRefugo.Text = "";
            CbUnidadeRefugo.DataSource = null;
            CbUnidadeRefugo.Items.Clear();
            TxtPercentualRefugo.Text = 0m.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.QUATRO));
            TxtQuantidadeRefugo.Text = 0m.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.QUATRO));
            TxtCodigoRefugo.Focus();
        }

        /// <summary>
        /// Évento do TxtQuantidadeRefugo para formatar o valor digitado
        /// </summary>
        private void TxtQuantidadeRefugo_Leave(object sender, EventArgs e)
        {
            decimal valor;
            // Text that does not parse is replaced by zero, so the field always holds a number
            // once focus leaves it.
            if (decimal.TryParse(TxtQuantidadeRefugo.Text, out valor))
                TxtQuantidadeRefugo.Text = decimal.Parse(TxtQuantidadeRefugo.Text).ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.QUATRO));
            else
                TxtQuantidadeRefugo.Text = 0m.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.QUATRO));
        }

        /// <summary>
        /// Évento do TxtPercentualRefugo para formatar o valor digitado
        /// </summary>
        private void TxtPercentualRefugo_Leave(object sender, EventArgs e)
        {
            decimal valor;
            // Same zero fallback as the quantity field, keeping the percentage parseable for the
            // add button and the Enter conversion.
            if (decimal.TryParse(TxtPercentualRefugo.Text, out valor))
                TxtPercentualRefugo.Text = decimal.Parse(TxtPercentualRefugo.Text).ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.QUATRO));
            else
                TxtPercentualRefugo.Text = 0m.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.QUATRO));
        }

        /// <summary>
        /// Évento do gridPPEstacaoTrabalho para abrir a tela de objetivo de custo de estação de trabalho
        /// </summary>
        private void gridPPEstacaoTrabalho_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            if (grid.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex >= 0)
            {
                // Workstation codes, like work-center codes, sit in the third cell of their grid.
                long codigoComp = long.Parse(gridPPEstacaoTrabalho.CurrentRow.Cells[2].Value.ToString());

                Movimentos.TelaManutencaoControles tela = new Movimentos.TelaManutencaoControles("EP", 
                                                                                                 ETipoTela.ESTACAOTRABALHO, 
                                                                                                 codigoComp, 
                                                                                                 PreencherObjetoTela());
                tela.ShowDialog();
            }
        }

        /// <summary>
        /// Évento do gridPPMaquina para abrir a tela de objetovo de custo de máquina
        /// </summary>
        private void gridPPMaquina_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            if (grid.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex >= 0)
            {
                // Machine codes are also read from the third cell.
                long codigoComp = long.Parse(gridPPMaquina.CurrentRow.Cells[2].Value.ToString());

                Movimentos.TelaManutencaoControles tela = new Movimentos.TelaManutencaoControles("EP",
                                                                                                 ETipoTela.MAQUINA,
                                                                                                 codigoComp,
                                                                                                 PreencherObjetoTela());
                tela.ShowDialog();
            }
        }

        /// <summary>
        /// Évento do gridMPMateriaPrima para abrir o grid de matérias primas alternativas quando acontece um duploclique em uma das matérias primas principais
        /// </summary>
        private void gridMPMateriaPrima_DoubleClick(object sender, EventArgs e)
        {
            // The alternative raw-material grid and its label are overlays. Raising them in
            // z-order puts them above the main grid before they are shown.
            gridMPMateriaPrimaAlternativa.BringToFront();
            lblMPAlternativa.BringToFront();
            gridMPMateriaPrimaAlternativa.Visible = true;
            lblMPAlternativa.Visible = true;
        }

        /// <summary>
        /// Évento do gridMPMateriaPrimaAlternativa para fechar o grid de matérias primas alternativas quando o usuario apertar esc
        /// </summary>
        private void gridMPMateriaPrimaAlternativa_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
            {
                // Escape reverses the overlay: both controls move back in z-order and are hidden.
                gridMPMateriaPrimaAlternativa.SendToBack();
                lblMPAlternativa.SendToBack();
                gridMPMateriaPrimaAlternativa.Visible = false;
                lblMPAlternativa.Visible = false;
            }
        }

        /// <summary>
        /// Évento do gridMOCentroTrabalho para popular a combo de mão de obra referente ao row da grid que entrou
        /// </summary>
        private void gridMOCentroTrabalho_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // `RowEnter` can fire while the grid has no current row, for example during rebinding,
            // so nothing is built then.
            if (gridMOCentroTrabalho.CurrentRow == null)
                return;
            // The combo is rebuilt for the row being entered (`e.RowIndex`). The work center comes
            // first, then each workstation, then each machine. For example, a center with two
            // stations and one machine gives four entries.
            cbMOComponente.Items.Clear();

            // Each entry copies the component's type, code, movement code and name. The
            // component's production time becomes its hours worked.
            MaoDeObra moCT = new MaoDeObra();
            moCT.TipoComponente = ETipoComponente.CENTRO_TRABALHO;
            moCT.CodigoComponente = EngProd.Plano.CentrosTrabalho[e.RowIndex].Codigo;
            moCT.CodigoCompMov = EngProd.Plano.CentrosTrabalho[e.RowIndex].CodigoNoMovimento;
            moCT.NomeComponente = EngProd.Plano.CentrosTrabalho[e.RowIndex].Nome;
            moCT.HorasTrabalhadas = EngProd.Plano.CentrosTrabalho[e.RowIndex].TempoProducao;


            cbMOComponente.Items.Add(moCT);

            foreach (IEstacaoTrabalho et in EngProd.Plano.CentrosTrabalho[e.RowIndex].EstacoesTrabalho)
            {
                MaoDeObra moET = new MaoDeObra();
                moET.TipoComponente = ETipoComponente.ESTACAO_TRABALHO;
                moET.CodigoComponente = et.Codigo;
                moET.CodigoCompMov = et.CodigoNoMovimento;
                moET.NomeComponente = et.Nome;
                moET.HorasTrabalhadas = et.TempoProducao;


                cbMOComponente.Items.Add(moET);
            }

            foreach (IMaquina m in EngProd.Plano.CentrosTrabalho[e.RowIndex].Maquinas)
            {
                MaoDeObra moMaquina = new MaoDeObra();
                moMaquina.TipoComponente = ETipoComponente.MAQUINA;
                moMaquina.CodigoComponente = m.Codigo;
                moMaquina.CodigoCompMov = m.CodigoNoMovimento;
                moMaquina.NomeComponente = m.Nome;
                moMaquina.HorasTrabalhadas = m.TempoProducao;


                cbMOComponente.Items.Add(moMaquina);
            }

            // Index 0 is always valid here, because the work-center entry is added before the
            // loops.
            this.cbMOComponente.SelectedIndex = 0;
        }

        /// <summary>
        /// Évento do gridMPCentroTrabalho para popular o combo de matérias primas referente ao row que entrar
        /// </summary>
        private void gridMPCentroTrabalho_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (gridMPCentroTrabalho.CurrentRow == null)
                return;
            // This combo holds plain strings with a "Selecione..." placeholder at index 0. The
            // work center itself is not listed, only its workstations and machines.
            cbComponente.Items.Clear();
            cbComponente.Items.Add("Selecione...");
            
            foreach (IEstacaoTrabalho et in EngProd.Plano.CentrosTrabalho[e.RowIndex].EstacoesTrabalho)
            {
                // Entries look like "Estação Trabalho | 12-|-Prensa" for code 12. The `-|-`
                // separator sits between the code and the name.
                cbComponente.Items.Add("Estação Trabalho | " + et.Codigo.ToString() + "-|-" + et.Nome);
            }

            foreach (IMaquina m in EngProd.Plano.CentrosTrabalho[e.RowIndex].Maquinas)
            {
                cbComponente.Items.Add("Máquina | " + m.Codigo.ToString() + "-|-" + m.Nome);
            }
            this.cbComponente.SelectedIndex = 0;
        }

        /// <summary>
        /// Évento do btnAddOperador para adicionar o operador selecionado no grid de mão de obra
        /// </summary>
        private void btnAddOperador_Click(object sender, EventArgs e)
        {
            // A component must be selected and both operator boxes filled before `AddMaoDeObra`
            // runs, since it reads these controls.
            if (cbMOComponente.SelectedIndex >= 0 && txtMOCodigoOperador.Text != "" && txtMONomeOperador.Text != "")
            {
                AddMaoDeObra();
            }
        }

        /// <summary>
        /// Évento do chkProducaoSequenciada para setar a quantidade por carga
        /// </summary>
        private void chkProducaoSequenciada_CheckedChanged(object sender, EventArgs e)
        {
            // The quantity per load is the base for the scrap percentage and quantity conversions
            // below.
            if (chkProducaoSequenciada.Checked)
            {
                txtQtdePorCarga.Enabled = true;
            }
            else
            {
                // When sequenced production is off, the quantity per load is forced back to 1 and
                // locked.
                txtQtdePorCarga.Text = 1.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.QUATRO));
                txtQtdePorCarga.Enabled = false;
            }
        }

        /// <summary>
        /// Évento do txtMOCodigoOperador para obter o operador e exibir em tela
        /// </summary>
        private void txtMOCodigoOperador_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                ObterOperador();
            }
        }

        /// <summary>
        /// Évento do gridMOMaoDeObra para excluir o registro de mão de obra
        /// </summary>
        private void gridMOMaoDeObra_KeyDown(object sender, KeyEventArgs e)
        {
            // Unlike the other grids, Delete here removes labor without asking for confirmation.
            if (e.KeyCode == Keys.Delete && gridMOMaoDeObra.CurrentRow != null)
            {
                // The entry is found by the current row of the work-center grid and the current
                // row of the labor grid.
                IMaoDeObra mo = EngProd.Plano.CentrosTrabalho[gridMOCentroTrabalho.CurrentRow.Index].MaoDeObras[gridMOMaoDeObra.CurrentRow.Index];
                // Only entries with a stored `Codigo` above zero are deleted through the
                // controller. New entries are just dropped from the list.
                if (mo.Codigo > 0)
                    controlador.ExcluirMaoDeObraEng(mo);
                // The entry is removed by reference, so it is the same object picked above.
                EngProd.Plano.CentrosTrabalho[gridMOCentroTrabalho.CurrentRow.Index].MaoDeObras.Remove(mo);
                centrosTrabalhoBindingSource.ResetBindings(false);
            }
        }

        private void TxtPercentualRefugo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Both fields must be numeric before Enter converts the percentage into a scrap
            // quantity.
            if (UtlValidacao.IsNumeric(TxtPercentualRefugo.Text) && UtlValidacao.IsNumeric(txtQtdePorCarga.Text))
            {
                if (e.KeyChar == (char) Keys.Enter)
                {
                    decimal percentual = decimal.Parse(TxtPercentualRefugo.Text);
                    decimal quantidadePorCarga = decimal.Parse(txtQtdePorCarga.Text);
                    // Quantity is the per-load amount divided by 100, times the percentage. For
                    // example, 200 per load at 5 gives 10. Dividing by the constant 100 means no
                    // zero check is needed.
                    TxtQuantidadeRefugo.Text = ((quantidadePorCarga / 100) * percentual).ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.QUATRO));
                }
            }
        }

        private void TxtQuantidadeRefugo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                // This is the inverse conversion, so it checks that the quantity per load is not
                // zero before dividing.
                if (UtlValidacao.IsNumeric(TxtQuantidadeRefugo.Text) && UtlValidacao.IsNumeric(txtQtdePorCarga.Text) && decimal.Parse(txtQtdePorCarga.Text) != 0)
                {
                    decimal quantidade = decimal.Parse(TxtQuantidadeRefugo.Text);
                    decimal quantidadePorCarga = decimal.Parse(txtQtdePorCarga.Text);
                    // Percentage is the quantity divided by the per-load amount, times 100. For
                    // example, 10 of 200 gives 5.
                    TxtPercentualRefugo.Text = ((quantidade / quantidadePorCarga) * 100).ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.QUATRO));
                }
            }
        }

        private void gridMPMateriaPrima_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && gridMPMateriaPrima.CurrentRow != null)
            {
                // Deletion happens only after the user confirms with Yes.
                if (MessageBox.Show("Deseja Excluir a Matéria Prima?", "Sabre Indústria", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // A raw material with `CodigoMPMov` above zero is already stored, so the
                    // controller is asked to delete it first.
                    if (EngProd.Plano.CentrosTrabalho[gridMPCentroTrabalho.CurrentRow.Index].MateriasPrimas[gridMPMateriaPrima.CurrentRow.Index].CodigoMPMov > 0)
                    {
                        Retorno retorno = controlador.ExcluirMPEng(EngProd.Plano.CentrosTrabalho[gridMPCentroTrabalho.CurrentRow.Index].MateriasPrimas[gridMPMateriaPrima.CurrentRow.Index]);
                        // If the controller reports failure, its message is shown and the item
                        // stays in the list and the grid.
                        if (!retorno.Status)
                        {
                            MessageBox.Show(retorno.Mensagem, "Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            EngProd.Plano.CentrosTrabalho[gridMPCentroTrabalho.CurrentRow.Index].MateriasPrimas.RemoveAt(gridMPMateriaPrima.CurrentRow.Index);
                            centrosTrabalhoBindingSource.ResetBindings(false);
                        }
                    }
                    else
                    {
                        // A raw material that was never stored is simply removed from the work
                        // center's list.
                        EngProd.Plano.CentrosTrabalho[gridMPCentroTrabalho.CurrentRow.Index].MateriasPrimas.RemoveAt(gridMPMateriaPrima.CurrentRow.Index);
                        centrosTrabalhoBindingSource.ResetBindings(false);
                    }
                }
            }
        }

        private void gridPIProdutoAcabado_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && gridPIProdutoAcabado.CurrentRow != null)
            {
                if (MessageBox.Show("Deseja Excluir o Produto Intermediário?", "Sabre Indústria", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Stored intermediates, with `CodigoNoMovimento` above zero, go through the
                    // controller. Its result is not checked, and the local removal below always
                    // runs.
                    if (EngProd.Plano.CentrosTrabalho[gridPICentroTrabalho.CurrentRow.Index].ProdutosIntermediarios[gridPIProdutoAcabado.CurrentRow.Index].CodigoNoMovimento > 0)
                    {
                        controlador.ExcluirPIEng(EngProd.Plano.CentrosTrabalho[gridPICentroTrabalho.CurrentRow.Index].ProdutosIntermediarios[gridPIProdutoAcabado.CurrentRow.Index]);
                    }
                    EngProd.Plano.CentrosTrabalho[gridPICentroTrabalho.CurrentRow.Index].ProdutosIntermediarios.RemoveAt(gridPIProdutoAcabado.CurrentRow.Index);
                    centrosTrabalhoBindingSource.ResetBindings(false);
                }
            }
        }
        private void dataGridProductSimilar_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && dataGridProductSimilar.CurrentRow != null)
            {
                if (MessageBox.Show("Deseja Excluir o Produto Similar?", "Sabre Indústria", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The controller is called for the selected similar product whenever the list
                    // has any entries. The entry is then removed locally in every case.
                    if (EngProd.ProdutoSimilares.Count > 0)
                    {
                        controlador.ExcluirPSEng(EngProd.ProdutoSimilares[dataGridProductSimilar.CurrentRow.Index]);
                    }
                    EngProd.ProdutoSimilares.RemoveAt(dataGridProductSimilar.CurrentRow.Index);
                    produtoSimilaresBindingSource.ResetBindings(false);
                }
            }
        }

        private void gridRefugo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && gridRefugo.CurrentRow != null)
            {
                if (MessageBox.Show("Deseja Excluir o Refugo?", "Sabre Indústria", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The scrap follows the same pattern as intermediates: a controller delete
                    // when stored, then local removal either way.
                    if (EngProd.Plano.CentrosTrabalho[gridRefCentroTrabalho.CurrentRow.Index].Refugos[gridRefugo.CurrentRow.Index].CodigoNoMovimento > 0)
                    {
                        controlador.ExcluirRefugoEng(EngProd.Plano.CentrosTrabalho[gridRefCentroTrabalho.CurrentRow.Index].Refugos[gridRefugo.CurrentRow.Index]);
                    }
                    EngProd.Plano.CentrosTrabalho[gridRefCentroTrabalho.CurrentRow.Index].Refugos.RemoveAt(gridRefugo.CurrentRow.Index);
                    centrosTrabalhoBindingSource.ResetBindings(false);
                }
            }
        }


        private void btnImprimir_Click(object sender, EventArgs e)
        {
            // Printing builds the technical-sheet DTO from the current `EngProd` and passes it to
            // the report caller. F2 does the same.
            new CIH_WinForms.Relatórios.ChamadorRelatorios().RelatorioCadastros(ObterFichaTecnica());
        }

        private DTORelatorioCadastro ObterFichaTecnica()
        {
            // The report takes the default header data plus the product, minimum lot, plan, times,
            // costs and similar products of the current engineering record.
            DTORelatorioCadastro relatorio = new DTORelatorioCadastro();
            relatorio.RelatorioPadrao = new CIH_WinForms.Relatorios.RelatorioBase().ObtenhaDadosRelatorioPadrao();
            relatorio.FichaProduto.ProdutoAcabado = EngProd.ProdutoAcabado;
            relatorio.FichaProduto.LoteMinimo = EngProd.LoteMinimo;
            relatorio.FichaProduto.Plano = EngProd.Plano;
            relatorio.FichaProduto.TempoProducao = EngProd.TempoProducao;
            relatorio.FichaProduto.CustoProducao = EngProd.CustoProducao;
            relatorio.FichaProduto.CustoPorProduto = EngProd.CustoPorProduto;
            relatorio.FichaProduto.Plano.CentrosTrabalho = EngProd.Plano.CentrosTrabalho;
            relatorio.FichaProduto.ProdutoSimilares = EngProd.ProdutoSimilares;
            // This name is the title passed to the report.
            relatorio.NomeRelatorio = "Ficha Tecnica";
            // The report gets three number formats, built from the four-, two- and six-decimal
            // settings.
            relatorio.CasasDecimais = new DTOCasasDecimais(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.QUATRO),
                                                           UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.DOIS),
                                                           UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.SEIS));
            
            return relatorio;
        }

        /// <summary>
        /// Keeps the loaded plan but clears the record code and finished product. It then sets
        /// every stored child identifier in every work center to zero. After that, saving treats
        /// all items as new, and the delete handlers treat them as unsaved because their codes are
        /// no longer above zero.
        /// </summary>
        private void Reaproveitar()
        {
            txtCodigo.Text = "0";
            EngProd.Codigo = 0;
            txtCodigoPA.Text = "";
            txtNomePA.Text = "";

            // Only the work-center tree is reset. `ProdutoSimilares` is not touched here.
            foreach (ICentroTrabalho CT in EngProd.Plano.CentrosTrabalho)
            {
                CT.CodigoNoMovimento = 0;
                foreach (IEstacaoTrabalho ET in CT.EstacoesTrabalho)
                {
                    ET.CodigoNoMovimento = 0;
                }
                foreach (IMaquina M in CT.Maquinas)
                {
                    M.CodigoNoMovimento = 0;
                }
                foreach (IMateriaPrima MP in CT.MateriasPrimas)
                {
                    // Raw materials also lose `CodigoVinculoComponente`, not just their movement
                    // code.
                    MP.CodigoMPMov = 0;
                    MP.CodigoVinculoComponente = 0;
                }
                foreach (IProdutoAcabado PI in CT.ProdutosIntermediarios)
                {
                    PI.CodigoNoMovimento = 0;
                }
                foreach (IMaoDeObra MO in CT.MaoDeObras)
                {
                    // Labor clears both its own `Codigo` and the component movement code it points
                    // to.
                    MO.Codigo = 0;
                    MO.CodigoCompMov = 0;
                }
                foreach (IRefugo R in CT.Refugos)
                {
                    R.CodigoNoMovimento = 0;
                }
            }
            // The grids are refreshed so the zeroed codes appear in any bound columns.
            centrosTrabalhoBindingSource.ResetBindings(false);
        }

        #endregion

        #region Metodos Automaticos

        /// <summary>
        /// Évento do gridRefugo para chamar a tela de objetivo de custo de refugo
        /// </summary>
        private void gridRefugo_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            if (grid.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex >= 0)
            {
                // The scrap code is read from the second cell (index 1) of the scrap grid.
                long codigoRefugo = long.Parse(gridRefugo.CurrentRow.Cells[1].Value.ToString());

                Movimentos.TelaManutencaoControles tela = new Movimentos.TelaManutencaoControles("EP", 
                                                                                                 ETipoTela.REFUGO, 
                                                                                                 codigoRefugo,
                                                                                                 PreencherObjetoTela());
                tela.ShowDialog();
            }
        }

        /// <summary>
        /// Évento do gridPIProdutoAcabado para abrir a tela de objetivo de custo de produto intermediário
        /// </summary>
        private void gridPIProdutoAcabado_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            if (grid.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex >= 0)
            {
                // Intermediate product codes also sit in the second cell of their grid.
                long codigoPI = long.Parse(gridPIProdutoAcabado.CurrentRow.Cells[1].Value.ToString());

                Movimentos.TelaManutencaoControles tela = new Movimentos.TelaManutencaoControles("EP", 
                                                                                                 ETipoTela.PRODUTOINTERMEDIARIO, 
                                                                                                 codigoPI,
                                                                                                 PreencherObjetoTela());
                tela.ShowDialog();
            }
        }

        private void btnReaproveitar_Click(object sender, EventArgs e)
        {
            Reaproveitar();
        }

        private void TelaCadEngenhariaProduto_KeyDown(object sender, KeyEventArgs e)
        {
            // The function keys repeat the buttons: F1 search, F2 print, F3 clear, F4 delete, F5
            // reuse, F6 save, F10 close. A form-level `KeyDown` only sees keys pressed in child
            // controls when the form's `KeyPreview` is on.
            switch (e.KeyCode)
            {
                case Keys.F1:
                    Pesquisar(0);
                    break;
                case Keys.F2:
                    new CIH_WinForms.Relatórios.ChamadorRelatorios().RelatorioCadastros(ObterFichaTecnica());
                    break;
                case Keys.F3:
                    LimparTela();
                    break;
                case Keys.F4:
                    Excluir();
                    break;
                case Keys.F5:
                    Reaproveitar();
                    break;
                case Keys.F6:
                    SalvarCadastro(PreencherObjetoTela());
                    break;
                case Keys.F10:
                    // F10 disposes the form directly, which closes it without any save prompt.
                    this.Dispose();
                    break;

            }
        }

        protected override void Dispose(bool disposing)
        {
            // `disposing` is true only for an explicit `Dispose` call. In that case the designer's
            // `components` container releases the components it tracks before the base form cleans
            // up.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}

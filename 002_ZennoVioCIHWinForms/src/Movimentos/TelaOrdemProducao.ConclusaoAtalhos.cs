/*
 * Handles the production-order screen's concluding, reopening and cost refresh actions, item
 * deletion from the grids, the control-maintenance dialogs opened from grid buttons, the output
 * grid's right-click menu, and the function-key shortcuts. All of them work on the loaded order in
 * ordemProducao and go through controlador for persistence. Actions that change stored data reload
 * the screen with CarregarTela, using the code in txtCodigo. Deletions remove the item from the
 * in-memory lists and then reset the binding source so the grids redraw.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SabreFramework.DominioProblema;
using ZennoVio.CIH_WinForms.Relatórios;
using ZennoVio.Controladores.Movimentos;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Movimentos;

namespace ZennoVio.CIH_WinForms.Movimentos
{
    public partial class TelaOrdemProducao : Form
    {
        /// <summary>
        /// Picks one of three paths from the order status. A paused order is refused. A closed
        /// order can be reopened after a confirmation. Any other status opens the apontamento
        /// dialog for the order header. Both of the last two paths end by reloading the screen.
        /// </summary>
        private void ConcluirProducao()
        {
            if (ordemProducao.Status == EStatus.PAUSADO)
            {
                MessageBox.Show("Ordem de Produção em pausa não pode ser concluída!", "Pelririo Indústria", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                if (ordemProducao.Status == EStatus.ENCERRADO)
                {
                    if (MessageBox.Show("Deseja realmente reabrir a Ordem de Produção?", "Pelririo Indústria", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Retorno retorno = controlador.ReabrirOP(ordemProducao);
                        if (retorno.Status)
                        {
                            MessageBox.Show("Ordem de Produção Reaberta com sucesso!", "Pelririo Indústria", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("Houve um problema ao reabrir a Ordem de Produção: " + retorno.Mensagem, "Pelririo Indústria", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }
                else
                {
                    // Describes the whole order as the header component: its current status, its
                    // code as both text and number, and its number as the display name.
                    ProgressoProducao progresso = new ProgressoProducao();
                    progresso.StatusProgresso = ordemProducao.Status;
                    progresso.EComponente = EComponenteProgresso.COMPONENTECAB;
                    progresso.CodigoComponente = ordemProducao.Codigo.ToString();
                    progresso.CodigoComponenteMov = ordemProducao.Codigo;
                    progresso.NomeComponente = ordemProducao.Numero;

                    // ShowDialog blocks until the dialog closes, so the reload below sees whatever
                    // the dialog recorded.
                    TelaApontamento telaApontamento = new TelaApontamento(controlador.ObterEnumeradorApontamento(progresso.EComponente), ordemProducao, progresso, false, 0, false);
                    telaApontamento.ShowDialog();
                }

                // Runs after the reopen path even when the user answers No, and after the
                // apontamento dialog. long.Parse throws if txtCodigo does not hold a valid number.
                CarregarTela(long.Parse(txtCodigo.Text));
            }
        }

        /// <summary>
        /// Asks for confirmation, then lets the controller recalculate costs. The returned message
        /// is shown with an information icon on success and an error icon on failure. The screen is
        /// reloaded only when the user confirmed.
        /// </summary>
        private void AtualizarCustosProducao()
        {
            if (MessageBox.Show("Deseja realmente atualizar os custos da Ordem de Produção?", "Pelririo Indústria", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Retorno retorno = controlador.AtualizarCustosProducao(ordemProducao);
                MessageBoxIcon icon;
                if (retorno.Status)
                    icon = MessageBoxIcon.Asterisk;
                else
                    icon = MessageBoxIcon.Hand;

                MessageBox.Show(retorno.Mensagem, "Pelririo Indústria", MessageBoxButtons.OK, icon);

                CarregarTela(long.Parse(txtCodigo.Text));
            }
        }


        #region AÇÕES DE CLICK
        private void btnConcluirProducao_Click(object sender, EventArgs e)
        {
            ConcluirProducao();
        }

        #endregion


        #region KEYDOWNS DAS GRIDS

        /// <summary>
        /// Locates the intermediate product with two indices: the selected row of
        /// gridPICentroTrabalho picks the work center, and the selected row of gridPIProdutoAcabado
        /// picks the item. This relies on the grid rows following list order. Only items still
        /// AGUARDANDO can be deleted.
        /// </summary>
        private void gridPIProdutoAcabado_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && gridPIProdutoAcabado.CurrentRow != null)
            {
                if (ordemProducao.Plano.CentrosTrabalho[gridPICentroTrabalho.CurrentRow.Index].ProdutosIntermediarios[gridPIProdutoAcabado.CurrentRow.Index].Status != EStatusItemOP.AGUARDANDO)
                {
                    MessageBox.Show("O Produto Intermediário não pode ser excluido, a Ordem de Produção já foi iniciada!!", "Pelririo Indústria", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                else
                {
                    if (MessageBox.Show("Deseja Excluir o Produto Intermediário?", "Pelririo Indústria", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // A code above zero means the item already exists in storage and must be
                        // deleted there. An item added in this session with code 0 is only removed
                        // from memory.
                        if (ordemProducao.Plano.CentrosTrabalho[gridPICentroTrabalho.CurrentRow.Index].ProdutosIntermediarios[gridPIProdutoAcabado.CurrentRow.Index].CodigoNoMovimento > 0)
                        {
                            controlador.ExcluirOPPI(ordemProducao.Plano.CentrosTrabalho[gridPICentroTrabalho.CurrentRow.Index].ProdutosIntermediarios[gridPIProdutoAcabado.CurrentRow.Index].CodigoNoMovimento);
                        }
                        // Removal happens after the controller call, because the same index is
                        // used to read the item first. ResetBindings(false) refreshes the grids
                        // fed by centrosTrabalhoBindingSource.
                        ordemProducao.Plano.CentrosTrabalho[gridPICentroTrabalho.CurrentRow.Index].ProdutosIntermediarios.RemoveAt(gridPIProdutoAcabado.CurrentRow.Index);
                        centrosTrabalhoBindingSource.ResetBindings(false);
                    }
                }

            }
        }

        /// <summary>
        /// Deletes the selected similar product, but only while it is still AGUARDANDO and after a
        /// Yes confirmation.
        /// </summary>
        private void dataGridProductSimilar_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && dataGridProductSimilar.CurrentRow != null)
            {
                if (ordemProducao.ProdutoSimilar[dataGridProductSimilar.CurrentRow.Index].Status != EStatusItemOP.AGUARDANDO)
                {
                    MessageBox.Show("O Produto Similar não pode ser excluido, a Ordem de Produção já foi iniciada!!", "Pelririo Indústria", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                else
                {
                    if (MessageBox.Show("Deseja Excluir o Produto Similar?", "Pelririo Indústria", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The controller receives the whole item rather than a code. It is called
                        // whenever the list has any entries, whether or not this item was saved.
                        if (ordemProducao.ProdutoSimilar.Count > 0)
                        {
                            controlador.ExcluirOPPS(ordemProducao.ProdutoSimilar[dataGridProductSimilar.CurrentRow.Index]);

                        }
                        ordemProducao.ProdutoSimilar.RemoveAt(dataGridProductSimilar.CurrentRow.Index);
                        produtoSimilarBindingSource.ResetBindings(false);
                    }
                }

            }
        }

        #endregion

        #region CELLCONTENTCLICK
        /// <summary>
        /// Reacts only to clicks on a button column; header clicks have RowIndex -1 and are
        /// ignored. The control code is read from the second cell of the current row. The dialog
        /// receives the order rebuilt from the screen by PreencherObjetoTela, with the ORDEMMP
        /// screen type.
        /// </summary>
        private void gridMPMateriaPrima_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            if (grid.Columns[e.ColumnIndex] is DataGridViewButtonColumn)
            {
                if (e.RowIndex >= 0)
                {
                    long codigoControle = long.Parse(gridMPMateriaPrima.CurrentRow.Cells[1].Value.ToString());
                    TelaManutencaoControles telaControles = new TelaManutencaoControles("OP", ETipoTela.ORDEMMP, codigoControle, PreencherObjetoTela());
                    telaControles.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Same flow as the raw-material grid, with the ORDEMPI screen type.
        /// </summary>
        private void gridPIProdutoAcabado_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            if (grid.Columns[e.ColumnIndex] is DataGridViewButtonColumn)
            {
                if (e.RowIndex >= 0)
                {
                    long codigoControle = long.Parse(gridPIProdutoAcabado.CurrentRow.Cells[1].Value.ToString());
                    TelaManutencaoControles telaControles = new TelaManutencaoControles("OP", ETipoTela.ORDEMPI, codigoControle, PreencherObjetoTela());
                    telaControles.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Same flow again, with the ORDEMREFUGO screen type.
        /// </summary>
        private void gridRefugo_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            if (grid.Columns[e.ColumnIndex] is DataGridViewButtonColumn)
            {
                if (e.RowIndex >= 0)
                {
                    long codigoControle = long.Parse(gridRefugo.CurrentRow.Cells[1].Value.ToString());
                    TelaManutencaoControles telaControles = new TelaManutencaoControles("OP", ETipoTela.ORDEMREFUGO, codigoControle, PreencherObjetoTela());
                    telaControles.ShowDialog();
                }
            }
        }

        #endregion


        /// <summary>
        /// Deletes the selected raw material of the selected work center, but only while its status
        /// is AGUARDANDO. Unlike the other deletions, it shows the controller's message, with an
        /// information icon on success and a warning icon on failure.
        /// </summary>
        private void gridMPMateriaPrima_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Delete && gridMPMateriaPrima.CurrentRow != null)
            {
                if (ordemProducao.Plano.CentrosTrabalho[gridMPCentroTrabalho.CurrentRow.Index].MateriasPrimas[gridMPMateriaPrima.CurrentRow.Index].Status != EStatusItemOP.AGUARDANDO)
                {
                    MessageBox.Show("Matéria Prima não pode ser excluida, Seu consumo já está em andamento!", "Pelririo Indústria", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                else
                {
                    if (MessageBox.Show("Deseja Excluir Matéria Prima?", "Pelririo Indústria", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        if (ordemProducao.Plano.CentrosTrabalho[gridMPCentroTrabalho.CurrentRow.Index].MateriasPrimas[gridMPMateriaPrima.CurrentRow.Index].CodigoMPMov > 0)
                        {
                            Retorno retorno = controlador.ExcluirOPMP(ordemProducao.Plano.CentrosTrabalho[gridMPCentroTrabalho.CurrentRow.Index].MateriasPrimas[gridMPMateriaPrima.CurrentRow.Index].CodigoMPMov);

                            MessageBoxIcon icon = MessageBoxIcon.None;
                            if (retorno.Status) icon = MessageBoxIcon.Asterisk; else icon = MessageBoxIcon.Exclamation;

                            MessageBox.Show(retorno.Mensagem, "Pelririo Indústria", MessageBoxButtons.OK, icon);

                        }
                        // The item is removed from memory and the grids refreshed even when the
                        // controller reported a failure.
                        ordemProducao.Plano.CentrosTrabalho[gridMPCentroTrabalho.CurrentRow.Index].MateriasPrimas.RemoveAt(gridMPMateriaPrima.CurrentRow.Index);
                        centrosTrabalhoBindingSource.ResetBindings(false);
                    }
                }

            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            CancelarOP();
        }

        private void cmItemReimprimirEtiqueta_Click(object sender, EventArgs e)
        {
            ReimprimirEtiquetaRastreabilidade();
        }

        /// <summary>
        /// Opens the context menu only on a right-click over a data row; HitTest returns -1 for the
        /// header or empty space. Item 0 is hidden and disabled and item 1 shown and enabled before
        /// the menu pops up at the click point, relative to the grid.
        /// </summary>
        private void gridSaidaPA_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                int indiceGrid = gridSaidaPA.HitTest(e.X, e.Y).RowIndex;
                if (indiceGrid >= 0)
                {
                    contextMenuOP.Items[0].Visible = false;
                    contextMenuOP.Items[0].Enabled = false;
                    contextMenuOP.Items[1].Visible = true;
                    contextMenuOP.Items[1].Enabled = true;
                    contextMenuOP.Show(gridSaidaPA, new Point(e.X, e.Y));
                }
            }
        }

        private void btnAtualizarCusto_Click(object sender, EventArgs e)
        {
            AtualizarCustosProducao();
        }

        private void btnPausarProducao_Click(object sender, EventArgs e)
        {
            PausarRetomarProducao();
        }

        /// <summary>
        /// Maps F1 to search, F2 to the order report, F3 to cancel, F4 to clear, F5 to
        /// apontamentos, F6 to save from the screen contents, F7 to conclude, F8 to pause or
        /// resume, F9 to update costs and F10 to close. Any other key is ignored.
        /// </summary>
        private void TelaOrdemProducao_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1:
                    Pesquisar();
                    break;
                case Keys.F2:
                    // The report is built from the current order by ObterRelatorioOP and handed to
                    // ChamadorRelatorios for display.
                    ChamadorRelatorios chamador = new ChamadorRelatorios();
                    chamador.RelatorioMovimento(ObterRelatorioOP());
                    break;
                case Keys.F3:
                    CancelarOP();
                    break;
                case Keys.F4:
                    LimparTela();
                    break;
                case Keys.F5:
                    ManterApontamentos();
                    break;
                case Keys.F6:
                    SalvarOrdemProducao(PreencherObjetoTela());
                    break;
                case Keys.F7:
                    ConcluirProducao();
                    break;
                case Keys.F8:
                    PausarRetomarProducao();
                    break;
                case Keys.F9:
                    AtualizarCustosProducao();
                    break;
                case Keys.F10:
                    // Disposing the form closes it and releases its window handle.
                    this.Dispose();
                    break;

            }
        }

        /// <summary>
        /// Releases the designer-created components only on an explicit dispose, then lets the base
        /// Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

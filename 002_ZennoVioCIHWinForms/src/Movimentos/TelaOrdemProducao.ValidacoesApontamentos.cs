/*
 * Edits a production order on screen: it opens production-record dialogs, adds similar products,
 * intermediate products, labour and scrap to the order's work centres, and decides which action
 * buttons are usable. Every add and record action changes the form-wide ordemProducao. After a
 * change, it either resets the matching binding source or reloads the whole screen from the code
 * in txtCodigo. ValidarOrdemProducao checks the order's header and plan and stops at the first
 * failure. Key handlers for Enter run the code lookups, and a KeyUp handler turns Enter and Escape
 * into focus moves.
 */
using ZennoVio.DominioProblema.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZennoVio.Controladores.Cadastros;
using ZennoVio.Controladores.Movimentos;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using ZennoVio.Utilitarios;
using SabreFramework.DominioProblema;
using ZennoVio.CIH_WinForms.Consultas;
using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.CIH_WinForms.Menus;
using ZennoVio.FachadaPersistencia.Movimentos;

namespace ZennoVio.CIH_WinForms.Movimentos
{
    public partial class TelaOrdemProducao : Form
    {

        #region Métodos particulares

        /// <summary>
        /// Decides which record dialog to open. If the order has not started, its opening controls
        /// are checked first. If they pass, or if the order is already under way, the dialog for
        /// the current component is opened. Otherwise the user may choose to record the opening
        /// controls. Each branch that opens a dialog reloads the screen once the dialog closes.
        /// </summary>
        private void ManterApontamentos()
        {
            // The progress is read before any check, so the bar is up to date even when the method
            // stops early.
            ProgressoProducao progressoAtual = controlador.IdentificarProcessoAtual(ordemProducao);
            AtualizarProgressBar(progressoAtual);
            // This starts as a pass, so an order already in progress skips the opening-control
            // check and goes straight to the output check.
            Retorno validacoesIniciais = new Retorno(true);
            // The opening controls are checked only when no component is current and no step has
            // been counted, meaning the order has not started.
            if(progressoAtual.EComponente == EComponenteProgresso.Indefinido && progressoAtual.ProgressoAtual == 0)
            {
                validacoesIniciais = controlador.ValidarControlesInicioOrdemProducao(ordemProducao);
            }
            if(validacoesIniciais.Status)
            {
                // This runs before every record dialog on the passing path, so an order with no
                // finished-goods output work centre cannot be recorded at any stage.
                if(!controlador.ValidarCTSaidaPA(ordemProducao))
                {
                    MessageBox.Show(@"Não é possível iniciar a ordem de produção porque nenhum Centro de trabalho foi definido como Saida P. A.", @"Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The dialog type comes from the current component, so the record lands on
                // whichever step the order has reached.
                TelaApontamento tela = new TelaApontamento(controlador.ObterEnumeradorApontamento(progressoAtual.EComponente), ordemProducao, null, false, 0, false);
                tela.ShowDialog();
                // The order is reloaded from its saved code so progress and status show what the
                // dialog stored. long.Parse needs txtCodigo to hold a whole number.
                CarregarTela(long.Parse(txtCodigo.Text));
                return;
            }
            if (MessageBox.Show("Não é possível iniciar a ordem de produção porque existem controles iniciais exigidos que não foram apontados! \n Deseja apontar agora?", @"Sabre Indústria", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
            {
                // This opens the dialog for the order-opening step, not the current one, so the
                // required opening controls can be recorded before the order starts.
                TelaApontamento tela = new TelaApontamento(controlador.ObterEnumeradorApontamento(EComponenteProgresso.AberturaOrdemProducao), ordemProducao, null, false, 0, false);
                tela.ShowDialog();
                CarregarTela(long.Parse(txtCodigo.Text));
            }
        }
        /// <summary>
        /// Scales the bar so that its maximum equals the number of processes and its value equals
        /// the steps done.
        /// </summary>
        private void AtualizarProgressBar(ProgressoProducao progressoAtual)
        {
            PbProgressoOrdem.Maximum = (int)progressoAtual.QuantidadeProcessos;
            // The value is capped at the maximum because a ProgressBar rejects a Value above
            // Maximum. For example, with 5 processes and a progress of 7, the bar shows 5.
            PbProgressoOrdem.Value = (progressoAtual.ProgressoAtual < progressoAtual.QuantidadeProcessos) ? (int)progressoAtual.ProgressoAtual : (int)progressoAtual.QuantidadeProcessos;
            PbProgressoOrdem.Refresh(); // Forçar refresh do componente.
        }
        /// <summary>
        /// Adds the product typed in the similar-product code field to the order's similar-product
        /// list. A product already in the list, matched by Codigo, is not added twice. An unknown
        /// code or an empty field disables the Add button until another lookup.
        /// </summary>
        private void btnAddProdutoSimilar_Click(object sender, EventArgs e)
        {
            if (txtCodigoProductSimilar.Text != "")
            {
                var controle = new ControladorCadProdutoAcabado();
                var produtoAcabado = controle.ObterProdutoAcabado(txtCodigoProductSimilar.Text);
                // A duplicate is any entry with the same Codigo as the product found. The field is
                // cleared and refocused so another code can be typed.
                if (produtoAcabado != null && ordemProducao.ProdutoSimilar.Where(x => x.Codigo == produtoAcabado.Codigo).ToList().Count > 0)
                {
                    MessageBox.Show(@"Produto já adicionado.", @"Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtCodigoProductSimilar.Text = "";
                    txtNomeProductSimilar.Text = "";
                    cbUnidadeSimilar.DataSource = null;
                    cbUnidadeSimilar.Items.Clear();
                    txtCodigoProductSimilar.Focus();
                    return;
                }
                else
                {
                    if (produtoAcabado != null)
                    {
                        // A product can be returned with no Codigo, and it is rejected before it
                        // reaches the list.
                        if (produtoAcabado.Codigo == null)
                        {
                            MessageBox.Show(@"Código do produto Inválido. Consulte um produto pressionando enter no campo código.", @"Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            btnAddProdutoSimilar.Enabled = false;
                            return;
                        }

                        ordemProducao.ProdutoSimilar.Add(produtoAcabado);
                        // ResetBindings(false) makes the controls bound to the similar-product
                        // source re-read the list, so the new row appears.
                        produtoSimilarBindingSource.ResetBindings(false);
                        txtCodigoProductSimilar.Text = "";
                        txtNomeProductSimilar.Text = "";
                        cbUnidadeSimilar.DataSource = null;
                        cbUnidadeSimilar.Items.Clear();
                    }
                    else
                    {
                        MessageBox.Show(@"Produto não encontrado. Consulte um produto pressionando enter no campo código.", @"Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        btnAddProdutoSimilar.Enabled = false;
                    }

                }

            }
            else
            {
                MessageBox.Show(@"Produto não encontrado ou campo vazio. Consulte um produto pressionando enter no campo código.", @"Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                btnAddProdutoSimilar.Enabled = false;
            }
            // This is reached after a successful add, a product that was not found, or an empty
            // field. The duplicate and missing-code paths return before it.
            btnAddProdutoSimilar.Enabled = false;
            cbUnidadeSimilar.DataSource = null;
            cbUnidadeSimilar.Items.Clear();
        }
        /// <summary>
        /// Adds the product from the intermediate-product fields to the work centre selected in the
        /// intermediate-product grid. Its total cost is set from the typed quantity. The caller,
        /// btnAddPI_Click, runs it only once a lookup has filled the name field.
        /// </summary>
        private void AddPI()
        {
            var controle = new ControladorCadProdutoAcabado();
            var produtoAcabado = controle.ObterProdutoAcabado(txtCodigoPI.Text);
            produtoAcabado.Quantidade = decimal.Parse(txtQuantidadePI.Text);
            // The unit cost is the average cost when the product is flagged to use it, and the
            // plain unit cost otherwise. For example, 3 units at an average of 2.50 give a
            // CustoTotal of 7.50.
            var custoProduto = (produtoAcabado.UtilizarCustoMedio) ? produtoAcabado.CustoMedioUnitario : produtoAcabado.CustoUnitario;
            produtoAcabado.CustoTotal = produtoAcabado.Quantidade * custoProduto;
            // The grid's current row position is used as the index into CentrosTrabalho, so the
            // grid must list the centres in the same order as the plan.
            ordemProducao.Plano.CentrosTrabalho[gridPICentroTrabalho.CurrentRow.Index].ProdutosIntermediarios.Add(produtoAcabado);
            centrosTrabalhoBindingSource.ResetBindings(false);
            txtCodigoPI.Text = "";
            txtNomePI.Text = "";
            cbUnidadePI.DataSource = null;
            cbUnidadePI.Items.Clear();
            // The quantity is reset to zero, formatted with the cost decimal places so it matches
            // the other quantity fields.
            txtQuantidadePI.Text = 0m.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Custo));
            txtCodigoPI.Focus();
        }
        /// <summary>
        /// Sets the conclude, cost-update and pause buttons from the order status. A concluded
        /// order can only be reopened. A cancelled order keeps only its buttons disabled. An order
        /// in progress can be concluded only once something has been produced and every raw
        /// material, intermediate product and scrap in every work centre has status Iniciado.
        /// </summary>
        private void VerificarStatusComponentesParaConclusao()
        {
            // For a concluded order, the same button becomes the reopen action, and cost update
            // and pause are turned off.
            if (ordemProducao.Status == EStatus.Concluido)
            {
                btnConcluirProducao.Enabled = true;
                btnConcluirProducao.Text = "Reabrir Produção";
                btnAtualizarCusto.Enabled = false;
                btnPausarProducao.Enabled = false;

                return;
            }
            // These defaults apply to every status except concluded. Later branches only narrow
            // them.
            btnConcluirProducao.Enabled = false;
            btnConcluirProducao.Text = "Concluir Produção";
            btnAtualizarCusto.Enabled = true;

            if (ordemProducao.Status == EStatus.Cancelado)
            {
                btnAtualizarCusto.Enabled = false;
                btnPausarProducao.Enabled = false;
            }
            else
            {
                bool podeConcluir = true;

                // Conclusion is only considered while the order is producing, started or resumed;
                // any other non-cancelled status falls through with podeConcluir still true.
                var statusConcluiproducao = new List<int>() { (int)EStatus.Produzindo, (int)EStatus.Iniciado, (int)EStatus.Retomado };

                if (statusConcluiproducao.Contains((int)ordemProducao.Status))
                {
                    // With nothing produced yet, the method returns here. The conclude button
                    // stays disabled from the defaults above, and the pause text is left as it
                    // was.
                    if (ordemProducao.QuantidadeTotalProduzida == 0 || ordemProducao.Status == EStatus.Cancelado)
                    {
                        return;
                    }

                    // The first item whose status is not Iniciado sets podeConcluir to false. The
                    // break after each inner loop then stops the scan of the remaining centres.
                    foreach (ICentroTrabalho ct in ordemProducao.Plano.CentrosTrabalho)
                    {
                        foreach (IMateriaPrima mp in ct.MateriasPrimas)
                        {
                            if (mp.Status != EStatus.Iniciado)
                            {
                                podeConcluir = false;
                                break;
                            }
                        }
                        if (!podeConcluir) { break; }

                        foreach (IProdutoAcabado pi in ct.ProdutosIntermediarios)
                        {
                            if (pi.Status != EStatus.Iniciado)
                            {
                                podeConcluir = false;
                                break;
                            }
                        }
                        if (!podeConcluir) { break; }

                        foreach (IRefugo r in ct.Refugos)
                        {
                            if (r.Status != EStatus.Iniciado)
                            {
                                podeConcluir = false;
                                break;
                            }
                        }
                        if (!podeConcluir) { break; }
                    }
                }

                // Reached for statuses outside the in-progress list as well, where podeConcluir is still
                // true and the button becomes enabled.
                btnConcluirProducao.Enabled = podeConcluir;
                // Only a paused order relabels the pause button as resume. Other statuses leave
                // its text unchanged.
                if (ordemProducao.Status == EStatus.Pausado) btnPausarProducao.Text = "Retomar Produção";
            }
        }
        /// <summary>
        /// Checks the order before saving, in a fixed order: lot, engineering code, plan, cycle
        /// time, quantities, dates, and then each work centre's times and raw-material quantities.
        /// The first failure shows a warning, moves focus to the related field where there is one,
        /// and returns false.
        /// </summary>
        private bool ValidarOrdemProducao()
        {
            // The lot is checked from the text box, not from the order object, so an unconfirmed
            // typed value still has to be numeric.
            if (UtlValidacao.IsNumeric(txtCodigoLote.Text) == false)
            {
                MessageBox.Show(@"Informe um código de Lote de Produção válido para a ordem de produção!", @"Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtCodigoLote.Focus();
                return false;
            }

            // An engineering code that prints as "0" counts as not set.
            if (ordemProducao.CodigoVinculoEngenharia.ToString() == "0")
            {
                MessageBox.Show(@"Informe um código de engenharia válido para a ordem de produção!", @"Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtCodigoEngenharia.Focus();
                return false;
            }
            if (ordemProducao.Plano.Codigo.ToString() == "0")
            {
                MessageBox.Show(@"O plano de produção é inválido!", @"Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtCodigoEngenharia.Focus();
                return false;
            }

            // The cycle is compared in text form to the all-zero time pattern, which means no
            // planned time was entered.
            if (ordemProducao.Plano.Ciclo.ToString() == "0000:00:00")
            {
                MessageBox.Show(@"Informe um tempo previsto para a ordem de produção!", @"Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                mskCiclo.Focus();
                return false;
            }

            // The field is reset to "0" before the warning, so a negative value does not stay on
            // screen.
            if (ordemProducao.Quantidade <= 0)
            {
                txtQuantidadeCarga.Text = "0";
                MessageBox.Show(@"Informe uma quantidade maior que zero para a ordem de produção!", @"Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtQuantidadeCarga.Focus();
                return false;
            }

            if (ordemProducao.QuantidadeTotal <= 0)
            {
                MessageBox.Show(@"A quantidade total a produzir é inválida!", @"Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtQuantidadeCarga.Focus();
                return false;
            }

            // The two date-picker values are compared directly, including their time parts.
            if (dtDataEntrega.Value < dtDataCriacao.Value)
            {
                MessageBox.Show(@"A data de entrega não pode ser menor que a data de crição da ordem de produção!", @"Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dtDataEntrega.Focus();
                return false;
            }

            foreach (ICentroTrabalho ct in ordemProducao.Plano.CentrosTrabalho)
            {
                // A work centre's production time that is empty or all zeros fails the check. Its
                // stations and machines follow the same rule.
                if (ct.TempoProducao == @"0000:00:00" || UtlValidacao.IsNullOrEmpty(ct.TempoProducao))
                {
                    MessageBox.Show(@"Existem centros de trabalhos com tempo de produção inválido!!", @"Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                foreach (IEstacaoTrabalho et in ct.EstacoesTrabalho)
                {
                    if (et.TempoProducao == @"0000:00:00" || UtlValidacao.IsNullOrEmpty(et.TempoProducao))
                    {
                        MessageBox.Show(@"Existem estações de trabalhos com tempo de produção inválido!!", @"Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                }

                foreach (IMaquina mq in ct.Maquinas)
                {
                    if (mq.TempoProducao == @"0000:00:00" || UtlValidacao.IsNullOrEmpty(mq.TempoProducao))
                    {
                        MessageBox.Show(@"Existem máquinas com tempo de produção inválido!!", @"Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }

                foreach (IMateriaPrima mp in ct.MateriasPrimas)
                {
                    // A raw material with a quantity of zero or less fails the check. Positive
                    // quantities of any size pass.
                    if (mp.Quantidade <= 0)
                    {
                        MessageBox.Show(@"Existem matérias primas com quantidade inválida!!", @"Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                }
            }
            return true;
        }
        /// <summary>
        /// Opens the record dialog for finished-product output. The dialog is pre-filled with a
        /// ProgressoProducao built from the finished-product fields and the chosen operation
        /// status. It is only allowed while the order is producing or resumed.
        /// </summary>
        private void ManterApontamentoSaidaPA()
        {
            if (!ValidarOrdemEmAndamento()) return;
            try
            {
                // The component type is EntradaProducaoComponente, and the same value picks the
                // dialog type below, so the two stay in step.
                ProgressoProducao prog = new ProgressoProducao
                {
                    CodigoComponente = txtCodigoPA.Text, NomeComponente = txtNomePA.Text, EComponente = EComponenteProgresso.EntradaProducaoComponente, StatusProgresso = this.ObterStatusPorNome(cbStatusOperacao.Text)
                };
                prog.Produto.Codigo = this.ordemProducao.ProdutoAcabado.Codigo;

                TelaApontamento tela = new TelaApontamento(controlador.ObterEnumeradorApontamento(EComponenteProgresso.EntradaProducaoComponente), this.ordemProducao, prog, false, 0, false);
                tela.ShowDialog();
                this.CarregarTela(long.Parse(this.txtCodigo.Text));
            }
            catch (Exception ex)
            {
                // Any failure in building the record, in the dialog, or in the reload shows its
                // message here instead of escaping the click.
                MessageBox.Show(@"Houve um problema ao manter o apontamento de saida P. Acabado. Motivo: " + ex.Message, @"Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Adds a labour entry to the work centre selected in the raw-material grid. The entry
        /// comes from the item selected in the labour combo, passed through UtlGeral.CriarClone,
        /// and is then given the operator's code, name and hourly cost. Any parse or lookup failure
        /// is reported in a warning.
        /// </summary>
        private void AddMaoDeObra()
        {
            try
            {
                var controleOperador = new ControladorCadOperador();
                var maoDeObra = (MaoDeObra)UtlGeral.CriarClone(cbMOComponente.SelectedItem);
                var operador = controleOperador.ObterOperador(long.Parse(txtMOCodigoOperador.Text));
                maoDeObra.CodigoOperador = operador.Codigo;
                maoDeObra.NomeOperador = operador.Nome;
                maoDeObra.CustoHora = operador.CustoOperacional;
                // The cost is the hourly cost times the worked time in hours. For example, a
                // converted time of 2 h 30 min gives 2.5 hours, and at 40 per hour that is 100.
                // TotalHours is turned into text and parsed back using the same culture.
                maoDeObra.CustoMaoDeObra = maoDeObra.CustoHora * decimal.Parse(UtlFormatacao.ConverteParaTimeSpan(maoDeObra.HorasTrabalhadas).TotalHours.ToString());
                // The work centre is picked by the current row of the raw-material grid, not a
                // labour-specific grid.
                ordemProducao.Plano.CentrosTrabalho[gridMPCentroTrabalho.CurrentRow.Index].MaoDeObras.Add(maoDeObra);
                centrosTrabalhoBindingSource.ResetBindings(false);
                txtMOCodigoOperador.Text = "";
                txtMONomeOperador.Text = "";
                txtMOCodigoOperador.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ocorreu um problema ao adicionar a mão de obra! " + ex.Message, "Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Lists only the work centres flagged SaidaPA == 1 and selects the first. When there are
        /// none, the list stays empty and the user is warned.
        /// </summary>
        private void PreencherComboSaidaPA()
        {
            cbCentroTrabalhoSaidaPA.Items.Clear();
            foreach (ICentroTrabalho item in ordemProducao.Plano.CentrosTrabalho)
            {
                if (item.SaidaPA == 1)
                    cbCentroTrabalhoSaidaPA.Items.Add(item);
            }
            if (cbCentroTrabalhoSaidaPA.Items.Count > 0)
                cbCentroTrabalhoSaidaPA.SelectedItem = cbCentroTrabalhoSaidaPA.Items[0];
            else
                MessageBox.Show(@"Não encontramos um centro de trabalho para saída do Produto Acabado! ", @"Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        private bool ValidarOrdemEmAndamento()
        {
            // The non-short-circuit & evaluates both comparisons. Either way, only Produzindo and
            // Retomado pass.
            if (ordemProducao.Status != EStatus.Produzindo & ordemProducao.Status != EStatus.Retomado)
            {
                MessageBox.Show(@"A Ordem de Produção não está em andamento ou retomada. Apontamento indisponível!", @"Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Entry order matters: BtnAddRefugo_Click casts cboTipoRefugo.SelectedIndex straight to
        /// ETipoRefugo, so a combo filled from this list turns position, not text, into the enum
        /// value.
        /// </summary>
        private List<string> PreencherComboTipoRefugo()
        {
            var combo = new List<string>();

            combo.Add("Reutilizavel");
            combo.Add("Utilizavel");
            combo.Add("Inutilizavel");

            return combo;
        }
        /// <summary>
        /// The same position rule applies here: BtnAddRefugo_Click casts
        /// cboTipoTratamentoRefugo.SelectedIndex to ETipoTratamento.
        /// </summary>
        private List<string> PreencherComboTipoTratamento()
        {
            var combo = new List<string>();

            combo.Add("Sobra");
            combo.Add("Perda");

            return combo;
        }

        #endregion

        #region Eventos da Tela

        private void btnSair_Click(object sender, EventArgs e)
        {
            // Disposing the form closes it without any save or check.
            this.Dispose();
        }
        private void txtCodigoEngenharia_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                ObterProdutoAcabado();
            }
        }
        private void txtCodPlano_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                ObterPlanoProducao();
            }
        }
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            this.SalvarOrdemProducao(PreencherObjetoTela());
        }
        /// <summary>
        /// Enter moves focus to the next tab-stop control, or to the previous one with Shift.
        /// Escape does the reverse. The last two arguments include nested controls and wrap around
        /// at the ends.
        /// </summary>
        private void TelaOrdemProducao_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }
            if (e.KeyCode == Keys.Escape)
            {
                this.SelectNextControl(this.ActiveControl, e.Shift, true, true, true);
            }
        }
        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            Pesquisar();
        }

        /// <summary>
        /// Opens the control-maintenance dialog for the work centre in the current row. It is
        /// blocked while the order is unsaved, which shows as code "0". The code is read from the
        /// second cell, and the dialog receives a fresh order object built from the screen.
        /// </summary>
        private void gridPPCentroTrabalho_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (txtCodigo.Text == "0")
            {
                MessageBox.Show(@"Ordem de Produção ainda não existe!", @"Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DataGridView grid = (DataGridView)sender;
            // Only clicks on a button column, and not on its header row (RowIndex -1), open the
            // dialog.
            if (grid.Columns[e.ColumnIndex] is DataGridViewButtonColumn)
            {
                if (e.RowIndex >= 0)
                {
                    long codigo = long.Parse(gridPPCentroTrabalho.CurrentRow.Cells[1].Value.ToString());
                    TelaManutencaoControles telaControles = new TelaManutencaoControles("OP", ETipoTela.CentroDeTrabalho, codigo, PreencherObjetoTela());
                    telaControles.ShowDialog();
                }
            }
        }
        private void gridPPEstacaoTrabalho_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (txtCodigo.Text == "0")
            {
                MessageBox.Show(@"Ordem de Produção ainda não existe!", @"Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DataGridView grid = (DataGridView)sender;
            if (grid.Columns[e.ColumnIndex] is DataGridViewButtonColumn)
            {
                if (e.RowIndex >= 0)
                {
                    long codigo = long.Parse(gridPPEstacaoTrabalho.CurrentRow.Cells[1].Value.ToString());
                    TelaManutencaoControles telaControles = new TelaManutencaoControles("OP", ETipoTela.EstacaoDeTrabalho, codigo, PreencherObjetoTela());
                    telaControles.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Unlike the two handlers above, the unsaved-order check comes after the button-column
        /// test. The warning therefore appears only when a button cell is clicked, not for any
        /// cell.
        /// </summary>
        private void gridPPMaquina_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

            DataGridView grid = (DataGridView)sender;
            if (grid.Columns[e.ColumnIndex] is DataGridViewButtonColumn)
            {
                if (e.RowIndex >= 0)
                {
                    if (txtCodigo.Text == "0")
                    {
                        MessageBox.Show(@"Ordem de Produção ainda não existe!", @"Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    long codigo = long.Parse(gridPPMaquina.CurrentRow.Cells[1].Value.ToString());
                    TelaManutencaoControles telaControles = new TelaManutencaoControles("OP", ETipoTela.Maquina, codigo, PreencherObjetoTela());
                    telaControles.ShowDialog();
                }

            }
        }
        /// <summary>
        /// On Enter, the total is recomputed as quantity per load times the number of loads. For
        /// example, 4 loads of 25 give 100. The quantity is then shown with ten decimals, and
        /// screen values are updated from it. Text that does not parse leaves everything unchanged.
        /// </summary>
        private void txtQuantidadeCarga_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                decimal qtde;
                decimal qtPorCarga;
                if (decimal.TryParse(txtQuantidadeCarga.Text, out qtde))
                {
                    if (decimal.TryParse(txtQtdePorCarga.Text, out qtPorCarga))
                    {
                        txtQtdeTotal.Text = (decimal.Parse(txtQtdePorCarga.Text) * decimal.Parse(txtQuantidadeCarga.Text)).ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Custo));
                        // The "N10" format adds group separators. decimal.Parse reads them back in
                        // the same culture, so the next line still gets the number.
                        txtQuantidadeCarga.Text = decimal.Parse(txtQuantidadeCarga.Text).ToString("N10");
                        AtualizarValoresTela(decimal.Parse(txtQuantidadeCarga.Text));
                    }
                }

            }
        }
        private void txtQuantidadeCarga_Enter(object sender, EventArgs e)
        {
            // Keeps the value the field held on entry; a field that holds no count above zero (a
            // cleared screen, a zero never applied) keeps the last value.
            if (UtlValidacao.IsNumeric(txtQuantidadeCarga.Text) && decimal.Parse(txtQuantidadeCarga.Text) > 0)
                QuantidadeAtual = decimal.Parse(txtQuantidadeCarga.Text);

        }
        /// <summary>
        /// On Enter, the similar product is looked up and the key is swallowed. Any other
        /// non-digit, non-control key is also swallowed and never reaches the box, but it still
        /// enables the Add button. Digits pass through without enabling it.
        /// </summary>
        private void txtCodigoProductSimilar_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                ObterProdutoSimilar();
                e.Handled = true;
                btnAddProdutoSimilar.Enabled = true;
            }
            else if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
                btnAddProdutoSimilar.Enabled = true;
            }
        }
        /// <summary>
        /// On Enter, an empty lot field opens the lot search, and a code above zero fills the
        /// field. A typed value is searched for lots whose code starts with it, and the first
        /// result replaces the text. For example, "12" may become 120 if that is returned first. No
        /// match clears the field and warns.
        /// </summary>
        private void txtCodigoLote_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {

                if (txtCodigoLote.Text == "")
                {

                    TelaConsultaMovimentos form = new TelaConsultaMovimentos(EConsultaIndustria.LoteProducao);
                    form.ShowDialog();
                    if (form.CodigoSelecionado > 0)
                        txtCodigoLote.Text = form.CodigoSelecionado.ToString();
                    else
                    {
                        MessageBox.Show(@"Lote de produção inválido!", @"Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtCodigoLote.Text = "";
                        txtCodigoLote.Focus();
                        return;
                    }

                }
                else
                {
                    FiltrosConsulta filtros = new FiltrosConsulta();
                    filtros.eConsulta = EConsultaIndustria.LoteProducao;
                    filtros.Campo = "Código";
                    filtros.Criterio = ECriterioConsulta.Inicia;
                    filtros.TipoDeDado = ETipoDeDado.Numerico;
                    filtros.Condicao = txtCodigoLote.Text;
                    var contrLote = new ZennoVio.Controladores.Consultas.CtrlConsultaMovimentos();
                    List<RetornoConsulta> lotes = contrLote.Consultar(filtros);
                    if (lotes.Count > 0)
                    {
                        RetornoConsulta loteEncontrado = lotes[0];
                        if (loteEncontrado != null)
                        {
                            txtCodigoLote.Text = loteEncontrado.Codigo;
                            return;
                        }
                        else
                        {
                            MessageBox.Show(@"Lote de produção não encontrado!", @"Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtCodigoLote.Text = "";
                            txtCodigoLote.Focus();
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show(@"Lote de produção não encontrado!", @"Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtCodigoLote.Text = "";
                        txtCodigoLote.Focus();
                        return;
                    }

                }
            }
        }
        private void BtnApontamento_Click(object sender, EventArgs e)
        {
            ManterApontamentos();
        }
        private void BtnLimparTela_Click(object sender, EventArgs e)
        {
            LimparTela();
        }
        private void TxtCodigoRefugo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                ObterRefugo();
            }
        }
        /// <summary>
        /// On leaving the field, the quantity is reformatted with the cost decimal places. Text
        /// that is not a number becomes zero.
        /// </summary>
        private void TxtQuantidadeRefugo_Leave(object sender, EventArgs e)
        {
            decimal quantidade;
            if (decimal.TryParse(TxtQuantidadeRefugo.Text, out quantidade))
                TxtQuantidadeRefugo.Text = decimal.Parse(TxtQuantidadeRefugo.Text).ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Custo));
            else
                TxtQuantidadeRefugo.Text = 0m.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Custo));

        }
        private void TxtPercentualRefugo_Leave(object sender, EventArgs e)
        {
            decimal percentual;
            if (decimal.TryParse(TxtPercentualRefugo.Text, out percentual))
                TxtPercentualRefugo.Text = decimal.Parse(TxtPercentualRefugo.Text).ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Custo));
            else
                TxtPercentualRefugo.Text = 0m.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Custo));
        }
        /// <summary>
        /// A scrap item is added only when a lookup has filled its name. It is added to the work
        /// centre selected in the scrap grid, with a total cost of quantity times unit cost, for
        /// example 10 × 1.5 = 15. The scrap fields are reset whether or not anything was added.
        /// </summary>
        private void BtnAddRefugo_Click(object sender, EventArgs e)
        {

            if (TxtNomeRefugo.Text != "")
            {
                var controle = new ControladorCadRefugo();
                var refugo = controle.ObterRefugoPorCodigo(long.Parse(TxtCodigoRefugo.Text));
                refugo.Quantidade = decimal.Parse(TxtQuantidadeRefugo.Text);
                refugo.Percentual = decimal.Parse(TxtPercentualRefugo.Text);
                refugo.CustoTotal = refugo.Quantidade * refugo.CustoUnitario;
                // The combo index is cast directly to the enum, so an index of -1 (nothing
                // selected) also becomes an enum value.
                refugo.eTipoRefugo = (ETipoRefugo)cboTipoRefugo.SelectedIndex;
                refugo.eTipoTratamento = (ETipoTratamento)cboTipoTratamentoRefugo.SelectedIndex;
                ordemProducao.Plano.CentrosTrabalho[gridRefCentroTrabalho.CurrentRow.Index].Refugos.Add(refugo);
                centrosTrabalhoBindingSource.ResetBindings(false);
            }

            TxtCodigoRefugo.Text = "";
            TxtNomeRefugo.Text = "";
            CbUnidadeRefugo.DataSource = null;
            CbUnidadeRefugo.Items.Clear();
            TxtPercentualRefugo.Text = 0m.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Custo));
            TxtQuantidadeRefugo.Text = 0m.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Custo));
        }
        private void btnAddMP_Click(object sender, EventArgs e)
        {
            AddMP();

        }
        private void txtCodigoMP_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                ObterMateriaPrima();
            }
        }
        private void btnAddPI_Click(object sender, EventArgs e)
        {
            // The name is only filled by a successful lookup, so an empty name means no product
            // was found and nothing is added.
            if (txtNomePI.Text != "")
            {
                AddPI();
            }
        }
        private void txtCodigoPI_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                ObterProdutoIntermediario();
            }
        }

        #endregion



    }
}

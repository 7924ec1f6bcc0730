/*
 * Handles a production order on screen: it loads one order from the controller into text boxes,
 * binding sources, grids and buttons, and writes the edited fields back into the shared
 * `ordemProducao` field before saving. Pesquisar opens a search dialog and passes the chosen code
 * to CarregarTela. CarregarTela first calls LimparTela to reset that field and the controls, then
 * fills the header and sets button captions and enablement from the order's status. It loads the
 * finished-product exit grid before the cost grid, because the cost grid reads the exit total the
 * exit grid leaves in its text box. Saving goes through validation, a permission dialog and the
 * controller, and a successful save reloads the order by its code.
 */
using SabreFramework.DominioProblema;
using ZennoVio.CIH_WinForms.Consultas;
using ZennoVio.CIH_WinForms.Configurações;
using ZennoVio.Controladores;
using ZennoVio.Controladores.Cadastros;
using ZennoVio.Controladores.Movimentos;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.Utilitarios;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZennoVio.CIH_WinForms.Movimentos
{
    public partial class TelaOrdemProducao : Form
    {
        // Converte o objeto da tela em objeto da entidade
        private OrdemProducao PreencherObjetoTela()
        {
            // Writes into the existing ordemProducao instance instead of a new one, so members not
            // set here (product, plan centers, costs) keep what CarregarTela or LimparTela left
            // there.
            ordemProducao.Numero = txtNumeroOP.Text;
            // A non-numeric or empty engineering code becomes 0, for example "abc" gives 0 and
            // "123" gives 123; the lot code below follows the same rule.
            ordemProducao.CodigoVinculoEngenharia = UtlValidacao.IsNumeric(txtCodigoEngenharia.Text)? long.Parse(txtCodigoEngenharia.Text) : 0;
            ordemProducao.Plano.Ciclo = mskCiclo.Text;
            // These three quantities are parsed without a numeric check, so they rely on the boxes
            // holding the numeric text that CarregarTela and LimparTela write into them.
            ordemProducao.Quantidade = decimal.Parse(txtQuantidadeCarga.Text);
            ordemProducao.QuantidadePorCarga = decimal.Parse(txtQtdePorCarga.Text);
            // The total is taken from the box, which CarregarTela fills with per-load quantity
            // times load count rather than the stored QuantidadeTotal.
            ordemProducao.QuantidadeTotal = decimal.Parse(txtQtdeTotal.Text);
            ordemProducao.ProducaoSequenciada = chkProducaoSequenciada.Checked;
            ordemProducao.DataCriacao = dtDataCriacao.Value;
            ordemProducao.DataEntrega = dtDataEntrega.Value;
            ordemProducao.CodigoVinculoLote = UtlValidacao.IsNumeric(txtCodigoLote.Text) ? long.Parse(txtCodigoLote.Text) : 0;
            // Status comes from the combo index cast to EStatus, so the combo's item order has to
            // match the enum's numeric values; CarregarTela uses the inverse cast.
            ordemProducao.Status = (EStatus)cbStatusOperacao.SelectedIndex;

            return ordemProducao;
        }

        /// <summary>
        /// Opens the order search and loads the selected order.
        /// </summary>
        private void Pesquisar()
        {
            TelaConsultaMovimentos tela = new TelaConsultaMovimentos(EConsultaIndustria.CONSULTA_ORDEM_PRODUCAO);
            tela.ShowDialog();
            // A code of 0 or less means nothing was chosen, and the screen is left as it was.
            if (tela.CodigoSelecionado > 0)
                CarregarTela(tela.CodigoSelecionado);
        }

        private void CarregarTela(long codigoOP)
        {
            // LimparTela replaces ordemProducao with an empty instance first, so if the controller
            // finds nothing the method stops below with a cleared screen.
            LimparTela();
            ordemProducao = controlador.ObterOrdemProducao(codigoOP);

            // Code 0 means no order was found; returning here keeps the later steps from reading
            // the plan, product or costs of an empty order.
            if (ordemProducao.Codigo == 0)
                return;

            #region populando BindingSource do Grafico de Tempo

            // The time chart and the similar-products fields follow these binding sources, so
            // assigning the order's lists is enough to refresh them.
            centrosTrabalhoBindingSource.DataSource = ordemProducao.Plano.CentrosTrabalho;
            #endregion

            #region PopulandoBindingSource dos campos de Similares

            produtoSimilarBindingSource.DataSource = ordemProducao.ProdutoSimilar;
            #endregion

            #region Populando atributos da tela OP

            txtCodigo.Text = ordemProducao.Codigo.ToString();
            txtNumeroOP.Text = ordemProducao.Numero;
            txtCodigoEngenharia.Text = ordemProducao.CodigoVinculoEngenharia.ToString();
            // The engineering link and plan code are locked after loading;
            // AtualizarControlesDaTela re-enables the engineering code only while the status is
            // AGUARDANDO_INICIO.
            txtCodigoEngenharia.Enabled = false;
            txtCodPlano.Text = ordemProducao.Plano.Codigo.ToString();
            txtCodPlano.Enabled = false;
            txtNomePlano.Text = ordemProducao.Plano.Nome;
            txtCodigoLote.Text = ordemProducao.CodigoVinculoLote.ToString();
            mskCiclo.Text = ordemProducao.Plano.Ciclo.ToString();
            cbStatusOperacao.SelectedIndex = (int)ordemProducao.Status;
            txtCodigoPA.Text = ordemProducao.ProdutoAcabado.Codigo.ToString();
            txtNomePA.Text = ordemProducao.ProdutoAcabado.Nome;
            // Quantities are shown with four decimal places, the same format the parse calls in
            // this class read back.
            txtLoteMinimo.Text = ordemProducao.ProdutoAcabado.LoteMinimo.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.QUATRO));
            txtQuantidadeCarga.Text = ordemProducao.Quantidade.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.QUATRO));
            txtQtdePorCarga.Text = ordemProducao.QuantidadePorCarga.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.QUATRO));
            // The total is recomputed from the two formatted boxes, for example 2.5000 per load
            // times 4.0000 loads gives 10.0000.
            txtQtdeTotal.Text = (decimal.Parse(txtQtdePorCarga.Text) * decimal.Parse(txtQuantidadeCarga.Text)).ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.QUATRO));
            chkProducaoSequenciada.Checked = ordemProducao.ProducaoSequenciada;
            dtDataCriacao.Value = ordemProducao.DataCriacao;
            dtDataEntrega.Value = ordemProducao.DataEntrega;
            // The alternative raw-material grid and its label start hidden and behind the other
            // controls each time an order is loaded.
            gridMPMateriaPrimaAlternativa.SendToBack();
            gridMPMateriaPrimaAlternativa.Visible = false;
            lblMPAlternativa.SendToBack();
            lblMPAlternativa.Visible = false;
            CarregarArvoreOrdemProducao();

            #endregion

            #region Configurando tela de acordo com STATUS da OP

            //sempre guardará o valor de inicial para dar aos centros sem quantidade apontada
            QuantidadeAtual = ordemProducao.Quantidade;

            // The controller's progress result drives the progress bar and also supplies the
            // SaidaPA flag that TratarAbaSaidaPA uses further down.
            ProgressoProducao progresso = controlador.IdentificarProcessoAtual(ordemProducao);
            AtualizarProgressBar(progresso);
            // Sets captions and enablement by status; any status not listed falls to the default
            // "Finalizado" with apontamento disabled, and btnPausarProducao is only changed in the
            // cases that name it, so elsewhere it keeps its earlier state.
            switch (ordemProducao.Status)
            {
                case EStatus.AGUARDANDO_INICIO:
                    BtnApontamento.Enabled = true;
                    BtnApontamento.Text = "Iniciar Produção";
                    btnApontarMPPorCarga.Enabled = false;
                    btnAddApontamentoPA.Enabled = false;
                    break;
                case EStatus.EM_PRODUCAO:
                // EM_PRODUCAO and Retomada share one branch, and INICIADA_COM_PLANEJADO below
                // repeats the same settings.
                case EStatus.Retomada:
                    BtnApontamento.Enabled = true;
                    BtnApontamento.Text = "Lançar Apontamento";
                    btnApontarMPPorCarga.Enabled = true;
                    btnAddApontamentoPA.Enabled = true;
                    btnPausarProducao.Enabled = true;
                    btnPausarProducao.Text = "Pausar Produção";
                    break;
                 case EStatus.INICIADA_COM_PLANEJADO:
                    BtnApontamento.Enabled = true;
                    BtnApontamento.Text = "Lançar Apontamento";
                    btnApontarMPPorCarga.Enabled = true;
                    btnAddApontamentoPA.Enabled = true;
                    btnPausarProducao.Enabled = true;
                    btnPausarProducao.Text = "Pausar Produção";
                    break;
                case EStatus.AGUARDANDO_FECHAMENTO:
                    BtnApontamento.Enabled = true;
                    BtnApontamento.Text = "Fechar Produção";
                    btnApontarMPPorCarga.Enabled = false;
                    btnAddApontamentoPA.Enabled = false;
                    break;
                // A paused order only offers resuming; pointing, per-load posting,
                // finished-product posting and conclusion are all disabled.
                case EStatus.PAUSADO:
                    BtnApontamento.Enabled = false;
                    BtnApontamento.Text = "Lançar Apontamento,";
                    btnApontarMPPorCarga.Enabled = false;
                    btnAddApontamentoPA.Enabled = false;
                    btnPausarProducao.Enabled = true;
                    btnPausarProducao.Text = "Retomar Produção";
                    btnConcluirProducao.Enabled = false;
                    break;
                default:
                    BtnApontamento.Enabled = false;
                    BtnApontamento.Text = "Finalizado";
                    btnApontarMPPorCarga.Enabled = false;
                    btnAddApontamentoPA.Enabled = false;
                    break;
            }

            #endregion

            #region Carregando combobox de Unidades do Produto

            CarregarCbUndPA();
            // This runs after the switch and sets BtnApontamento and btnAddApontamentoPA to the
            // same flag, overriding what the switch chose; for PAUSADO or any other status outside
            // the four listed, everything is disabled.
            AtualizarControlesDaTela(ordemProducao.Status == EStatus.AGUARDANDO_INICIO || ordemProducao.Status == EStatus.EM_PRODUCAO || ordemProducao.Status == EStatus.AGUARDANDO_FECHAMENTO || ordemProducao.Status == EStatus.INICIADA_COM_PLANEJADO);
            #endregion

            #region Carregando Grid de Saida de Produto Acabado
            // This has to run before CarregarGridCustos, which reads txtQuantidadeTotalSaidaPA as
            // the quantity for the unit cost.
            CarregarGridSaidaPA();
            // TratarAbaSaidaPA runs last on btnAddApontamentoPA, so its decision wins over the
            // switch and AtualizarControlesDaTela when the plan has an exit center.
            TratarAbaSaidaPA(progresso.SaidaPA);
            PreencherComboSaidaPA();
            
            #endregion

            #region Carregando a Grid de Custos

            CarregarGridCustos(ordemProducao.CustosProducao);

            #endregion

            VerificarStatusComponentesParaConclusao();

            // caso a op não esteja em produção / planejada bloqueia o botão salvar
            if (ordemProducao.Status > EStatus.AGUARDANDO_FECHAMENTO)
                btnSalvar.Enabled = false;

            // The per-load raw-material button is shown only for sequenced production, whatever
            // its enabled state.
            btnApontarMPPorCarga.Visible = ordemProducao.ProducaoSequenciada;

            //bloqueia o botão cancelar caso a op esteja cancelada
            btnCancelar.Enabled = ordemProducao.Status != EStatus.CANCELADA;

        }

        /// <summary>
        /// Finds the first work center marked SaidaPA == 1; when the plan has none, the button
        /// keeps the state set by the earlier steps.
        /// </summary>
        private void TratarAbaSaidaPA(int saidaHabilitada)
        {
            ICentroTrabalho saidaPA = ordemProducao.Plano.CentrosTrabalho.Find(c => c.SaidaPA == 1);
            if (saidaPA == null)
                return;

            // Non-short-circuit | on bools evaluates all three and enables the button if any is
            // true, for example exit flag 0 and center status EM_PRODUCAO gives enabled.
            if (saidaHabilitada == 1 | saidaPA.Status == EStatus.EM_PRODUCAO | saidaPA.Status == EStatus.INICIADA_COM_PLANEJADO)
                btnAddApontamentoPA.Enabled = true;
            else
                btnAddApontamentoPA.Enabled = false;
        }

        /// <summary>
        /// Fills the cost grid, computes total and unit cost, stores both in ordemProducao and sets
        /// the start and conclusion labels.
        /// </summary>
        private void CarregarGridCustos(List<ICustoProducao> custos)
        {
            // Uses the exit total when it is numeric and above zero; when it is numeric but zero
            // it falls back to loads times per-load quantity, for example 4 × 2.5 = 10; when it is
            // not numeric it is 0.
            decimal quantidadeTotal = (UtlValidacao.IsNumeric(txtQuantidadeTotalSaidaPA.Text)
                ? (decimal.Parse(txtQuantidadeTotalSaidaPA.Text) > 0 ? decimal.Parse(txtQuantidadeTotalSaidaPA.Text): decimal.Parse(txtQuantidadeCarga.Text) * decimal.Parse(txtQtdePorCarga.Text))
                : 0);

            decimal custoTotal = 0;
            foreach (ICustoProducao item in custos)
            {
                // Rows are appended; the grid is only cleared in LimparTela, which CarregarTela
                // calls before reaching here.
                int index = gridCustos.Rows.Add();
                gridCustos.Rows[index].Cells[0].Value = item.Componente;
                gridCustos.Rows[index].Cells[1].Value = item.CodigoComponente.ToString();
                gridCustos.Rows[index].Cells[2].Value = item.NomeComponente;
                // The real quantity column shows quantity minus paused quantity, while costs use
                // zero decimal places.
                gridCustos.Rows[index].Cells[3].Value = (item.Quantidade - item.QuantidadePausa).ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.QUATRO));
                gridCustos.Rows[index].Cells[4].Value = item.Custo.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.ZERO));
                gridCustos.Rows[index].Cells[5].Value = item.QuantidadePrevista.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.QUATRO));
                gridCustos.Rows[index].Cells[6].Value = item.CustoPrevisto.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.ZERO));
                // The total sums only the real cost; the planned cost is displayed but not added.
                custoTotal += item.Custo;
            }

            txtCustoTotalProducao.Text = custoTotal.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.ZERO));
            // Unit cost is total cost over the quantity chosen above, for example 500 / 10 = 50.
            txtCustoPorProduto.Text = (custoTotal / quantidadeTotal).ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.ZERO));
            // Storing these on ordemProducao lets a later save send the unit cost and produced
            // quantity with the order.
            ordemProducao.CustoPorUnidade = custoTotal / quantidadeTotal;
            ordemProducao.QuantidadeTotalProduzida = decimal.Parse(txtQuantidadeTotalSaidaPA.Text);

            // Start and conclusion data come from a separate controller call keyed by the order
            // code.
            DtoDadosConclusaoOP dadosConclusao = controlador.ObterDadosConclusaoOP(ordemProducao.Codigo);
            if (dadosConclusao.Iniciada)
                lblDataHoraInicio.Text = dadosConclusao.DataInicio.ToShortDateString() + " " + dadosConclusao.HoraInicio.ToString();
            else
                lblDataHoraInicio.Text = "AGUARDANDO INÍCIO";

            if (dadosConclusao.Concluida)
            {
                lblDataHoraConclusao.Text = dadosConclusao.DataConclusao.ToShortDateString() + " " + dadosConclusao.HoraConclusao.ToString();
                lblTempoGasto.Text = dadosConclusao.TempoGasto.ToString();
                // Producing time is total elapsed time minus the paused time reported by the
                // controller.
                lblTempoProduzindo.Text = (dadosConclusao.TempoGasto - dadosConclusao.TempoPausa).ToString();
            }
            else
            {
                lblDataHoraConclusao.Text = "AGUARDANDO CONCLUSÃO";
                lblTempoGasto.Text = "AGUARDANDO CONCLUSÃO";
                lblTempoProduzindo.Text = "AGUARDANDO CONCLUSÃO";
            }
        }

        /// <summary>
        /// Rebuilds the finished-product exit grid and leaves the sum of the posted quantities in
        /// txtQuantidadeTotalSaidaPA.
        /// </summary>
        private void CarregarGridSaidaPA()
        {
            // Resetting to zero first means that with no exits, or on an exception, the total
            // stays 0, and CarregarGridCustos then falls back to the planned quantity.
            txtQuantidadeTotalSaidaPA.Text = (0).ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.QUATRO));

            try
            {
                gridSaidaPA.Rows.Clear();
                List<DtoDadosSaidaPA> saidas = controlador.ObterDtoDadosSaidaPA(ordemProducao.Codigo, false);
                if (saidas.Count > 0)
                {
                    decimal quantidadeTotal = 0;

                    foreach (DtoDadosSaidaPA item in saidas)
                    {
                        int index = gridSaidaPA.Rows.Add();
                        gridSaidaPA.Rows[index].Cells[0].Value = item.NumeroApontamento;
                        gridSaidaPA.Rows[index].Cells[1].Value = item.DataApontamento.ToShortDateString();
                        gridSaidaPA.Rows[index].Cells[2].Value = item.HoraApontamento.ToString();
                        gridSaidaPA.Rows[index].Cells[3].Value = item.CodigoProduto;
                        gridSaidaPA.Rows[index].Cells[4].Value = item.NomeProduto;
                        gridSaidaPA.Rows[index].Cells[5].Value = item.UnidadeSaida;
                        gridSaidaPA.Rows[index].Cells[6].Value = item.QuantidadeApontamento.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.QUATRO));
                        gridSaidaPA.Rows[index].Cells[7].Value = item.NumeroLoteRastreabilidade.ToString();
                        // Column 8 holds net weight per unit, for example 50 / 20 = 2.5000; a zero
                        // or negative quantity, or a weight UtlValidacao does not accept as
                        // numeric, shows 0.
                        if (UtlValidacao.IsNumeric(item.PesoLiquido.ToString()))
                        {
                            if (item.QuantidadeApontamento > 0)
                                gridSaidaPA.Rows[index].Cells[8].Value = (item.PesoLiquido / item.QuantidadeApontamento).ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.QUATRO));
                            else
                                gridSaidaPA.Rows[index].Cells[8].Value = (0).ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.QUATRO));
                        }
                        else
                        {
                            gridSaidaPA.Rows[index].Cells[8].Value = (0).ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.QUATRO));
                        }

                        // The sum is written to the text box only after the loop, so a failure
                        // midway leaves it at 0 even if some rows were added.
                        quantidadeTotal += item.QuantidadeApontamento;
                    }

                    txtQuantidadeTotalSaidaPA.Text = quantidadeTotal.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.QUATRO));
                }
            }
            catch (Exception ex)
            {
                // Errors are shown as a warning and the method returns normally, so CarregarTela
                // goes on with whatever rows were added.
                MessageBox.Show("Houve um problema ao carregar a grid de saida P. Acabado. Motivo: " + ex.Message, "Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Fetches the finished product's ERP record for its unit list and selects the production
        /// unit by its display text "code | name - sigla"; FindString returns -1 when no item
        /// starts with that text, which leaves nothing selected.
        /// </summary>
        private void CarregarCbUndPA()
        {
            ControladorCadProdutoAcabado controladorProduto = new ControladorCadProdutoAcabado();
            ProdutoERP produto = controladorProduto.ObterProdutoERPPorCodigo(ordemProducao.ProdutoAcabado.Codigo);
            cbUnidadesPA.DataSource = PreencherComboUnidades(produto.Unidades);
            cbUnidadesPA.SelectedIndex = cbUnidadesPA.FindString(ordemProducao.ProdutoAcabado.UnidadeProducao.Codigo + " | " + ordemProducao.ProdutoAcabado.UnidadeProducao.Nome + " - " + ordemProducao.ProdutoAcabado.UnidadeProducao.Sigla);
        }

        // Inicializa os objetos da tela
        private void LimparTela()
        {
            // A fresh order object becomes the shared state; every later step in this method and
            // in AtualizarControlesDaTela reads from it.
            ordemProducao = new OrdemProducao();

            // Rebinds the similar-products source to the new order's list before clearing it, so
            // bound controls follow the new instance.
            produtoSimilarBindingSource.DataSource = ordemProducao.ProdutoSimilar;

            centrosTrabalhoBindingSource.List.Clear();
            // ResetBindings(false) tells bound controls the items changed while the schema did
            // not.
            centrosTrabalhoBindingSource.ResetBindings(false);

            produtoSimilarBindingSource.List.Clear();
            produtoSimilarBindingSource.ResetBindings(false);

            txtCodigo.Text = "0";
            txtNumeroOP.Text = "";
            txtCodigoEngenharia.Text = "";
            txtCodigoEngenharia.Enabled = true;
            txtCodPlano.Text = "";
            txtCodPlano.Enabled = false;
            txtNomePlano.Text = "";
            txtCodigoLote.Text = "";
            // The cycle mask gets its zero value so the masked text has a valid starting pattern.
            mskCiclo.Text = "0000:00:00";
            cbStatusOperacao.SelectedIndex = 0;
            txtCodigoPA.Text = "";
            txtNomePA.Text = "";
            txtQuantidadeCarga.Text = "";
            dtDataCriacao.Value = DateTime.Now;
            dtDataEntrega.Value = DateTime.Now;
            TvOrdemProducao.Nodes.Clear();

            // AtualizarControlesDaTela(true) enables BtnApontamento, so the next two lines set the
            // neutral caption and disable it again.
            AtualizarControlesDaTela(true);
            BtnApontamento.Text = "Apontamento";
            BtnApontamento.Enabled = false;
            gridCustos.Rows.Clear();
            gridSaidaPA.Rows.Clear();
            // Defaults of 1 per load and zero totals give the quantity parses in this class
            // numeric text to read.
            txtQtdePorCarga.Text = (1).ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.QUATRO));
            txtQtdeTotal.Text = (0).ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.QUATRO));
            txtQuantidadeTotalSaidaPA.Text = (0).ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.QUATRO));
            txtCustoTotalProducao.Text = (0).ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.ZERO));
            txtCustoPorProduto.Text = (0).ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.ZERO));
        }

        /// <summary>
        /// Applies two tiers of editing: header fields follow only whether the status is
        /// AGUARDANDO_INICIO, while the remaining inputs, grids and buttons follow the editavel
        /// flag; the status combo is always disabled.
        /// </summary>
        private void AtualizarControlesDaTela(bool editavel)
        {
            //estes campos só podem ser editados antes da produção iniciar
            txtNumeroOP.Enabled = editavel;
            txtCodigoEngenharia.Enabled = ordemProducao.Status == EStatus.AGUARDANDO_INICIO;
            txtCodigoLote.Enabled = ordemProducao.Status == EStatus.AGUARDANDO_INICIO;
            mskCiclo.Enabled = ordemProducao.Status == EStatus.AGUARDANDO_INICIO;
            cbStatusOperacao.Enabled = false;
            txtCodigoPA.Enabled = ordemProducao.Status == EStatus.AGUARDANDO_INICIO;
            txtQuantidadeCarga.Enabled = ordemProducao.Status == EStatus.AGUARDANDO_INICIO;
            txtQtdeTotal.Enabled = ordemProducao.Status == EStatus.AGUARDANDO_INICIO;
            dtDataCriacao.Enabled = ordemProducao.Status == EStatus.AGUARDANDO_INICIO;

            //estes campos podem ser editados sempre que tela for editavel.
            dtDataEntrega.Enabled = editavel;

            //Mao de Obra
            txtMOCodigoOperador.Enabled = editavel;

            //saida de Producto Acabado
            btnAddApontamentoPA.Enabled = editavel;

            //Abas de Materiais
            btnAddMP.Enabled = editavel;
            BtnAddRefugo.Enabled = editavel;
            btnAddPI.Enabled = editavel;
            btnAddOperador.Enabled = editavel;

            //expandindo o TreeView
            TvOrdemProducao.ExpandAll();


            #region Tratando a propriedade ReadOnly dos DataGrids

            // Each grid's ReadOnly is the inverse of the flag, so a non-editable screen still
            // shows the data.
            gridPPCentroTrabalho.ReadOnly = !editavel;
            gridPPEstacaoTrabalho.ReadOnly = !editavel;
            gridPPMaquina.ReadOnly = !editavel;

            gridMPCentroTrabalho.ReadOnly = !editavel;
            gridMPMateriaPrima.ReadOnly = !editavel;
            gridMPMateriaPrimaAlternativa.ReadOnly = !editavel;

            gridPICentroTrabalho.ReadOnly = !editavel;
            gridPIProdutoAcabado.ReadOnly = !editavel;

            gridMOMaoDeObra.ReadOnly = !editavel;
            gridMOCentroTrabalho.ReadOnly = !editavel;

            #endregion

            // Save, apontamento and cost-update buttons follow the flag; CarregarTela later
            // disables save for statuses above AGUARDANDO_FECHAMENTO.
            btnSalvar.Enabled = editavel;
            BtnApontamento.Enabled = editavel;
            btnAtualizarCusto.Enabled = editavel;
        }

        /// <summary>
        /// Saves the passed order in this order: validation, permission dialog, controller save,
        /// result message and, on success, a reload.
        /// </summary>
        private void SalvarOrdemProducao(OrdemProducao ordem)
        {
            if (!ValidarOrdemProducao())
                return;

            // Code text "0" marks a new order, giving CREATE with the GRAVAR permission; any other
            // code gives UPDATE with ALTERAR.
            ETipoCRUD tipoCRUD = (txtCodigo.Text == "0" ? ETipoCRUD.CREATE : ETipoCRUD.UPDATE);

            TelaSolicitacaoPermissao telaSolicitacaoPermissao = new TelaSolicitacaoPermissao(
                                                                UtlPermissao.Liberacoes,
                                                                EPermissaoFuncionalidade.ORDEM_PRODUCAO,
                                                                (tipoCRUD == ETipoCRUD.CREATE ? EPermissaoLiberacao.GRAVAR : EPermissaoLiberacao.ALTERAR),
                                                                "Numero: " + txtNumeroOP.Text,
                                                                "Ordem de Produção",
                                                                true);

            // A denied permission returns without a message or any save.
            if (!telaSolicitacaoPermissao.PermissaoConcedida)
                return;

            Retorno resultado = controlador.Salvar(ordem, tipoCRUD);

            MessageBoxIcon messageBoxIcon;
            if (resultado.Status)
            {
                messageBoxIcon = MessageBoxIcon.Information;
                // On create, the new key goes into txtCodigo so the reload below can read it back.
                if (tipoCRUD == ETipoCRUD.CREATE)
                    txtCodigo.Text = resultado.CodigoRegistro.ToString();
            }
            else
                messageBoxIcon = MessageBoxIcon.Error;


            MessageBox.Show(resultado.Mensagem, "Sabre Indústria", MessageBoxButtons.OK, messageBoxIcon);
            // The screen reloads the stored data after a save; a failed save keeps what was typed.
            if (resultado.Status)
                CarregarTela(long.Parse(txtCodigo.Text));
        }

        /// <summary>
        /// Follows the same sequence as SalvarOrdemProducao but saves the ordemProducao field
        /// directly, without calling PreencherObjetoTela.
        /// </summary>
        private void ConcluirComPlanejado()
        {
            if (!ValidarOrdemProducao())
                return;

            ETipoCRUD tipoCRUD = (txtCodigo.Text == "0" ? ETipoCRUD.CREATE : ETipoCRUD.UPDATE);

            TelaSolicitacaoPermissao telaSolicitacaoPermissao = new TelaSolicitacaoPermissao(
                                                                UtlPermissao.Liberacoes,
                                                                EPermissaoFuncionalidade.ORDEM_PRODUCAO,
                                                                (tipoCRUD == ETipoCRUD.CREATE ? EPermissaoLiberacao.GRAVAR : EPermissaoLiberacao.ALTERAR),
                                                                "Numero: " + txtNumeroOP.Text,
                                                                "Ordem de Produção",
                                                                true);

            if (!telaSolicitacaoPermissao.PermissaoConcedida)
                return;

            // Whatever the shared field holds at this point, including the unit cost set by
            // CarregarGridCustos, is what gets saved.
            Retorno resultado = controlador.Salvar(ordemProducao, tipoCRUD);

            MessageBoxIcon messageBoxIcon;
            if (resultado.Status)
            {
                messageBoxIcon = MessageBoxIcon.Information;
                if (tipoCRUD == ETipoCRUD.CREATE)
                    txtCodigo.Text = resultado.CodigoRegistro.ToString();
            }
            else
                messageBoxIcon = MessageBoxIcon.Error;

            MessageBox.Show(resultado.Mensagem, "Sabre Indústria", MessageBoxButtons.OK, messageBoxIcon);
            // The reload refreshes status-dependent controls after a save; a failed save keeps
            // what the screen holds.
            if (resultado.Status)
                CarregarTela(long.Parse(txtCodigo.Text));
        }


    }
}

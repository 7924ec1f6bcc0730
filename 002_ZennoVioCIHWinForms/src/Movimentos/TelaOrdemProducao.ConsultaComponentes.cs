/*
 * Fills the production-order form from registry lookups and keeps the order's figures in step with
 * the number of loads. The lookup methods share one pattern. With their code box empty they open a
 * modal search and load the chosen record; otherwise they run a "starts with" code query and load
 * the first match. Either way they then copy the record's code and name back into the form. The
 * product and plan lookups replace ordemProducao.Plano and refill centrosTrabalhoBindingSource
 * with its work centres, and AddMP depends on that order when it picks a centre by the current
 * grid row. AtualizarValoresTela rescales times, quantities and costs from QuantidadeAtual to the
 * newly typed count and then stores that count, while CarregarArvoreOrdemProducao redraws the tree
 * from the current order.
 */
using ZennoVio.Controladores.Cadastros;
using ZennoVio.Controladores.Consultas;
using ZennoVio.Controladores.Movimentos;
using ZennoVio.CIH_WinForms.Consultas;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using ZennoVio.Utilitarios;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZennoVio.CIH_WinForms.Movimentos
{
    public partial class TelaOrdemProducao : Form
    {
        #region "Métodos Privados"
        /// <summary>
        /// Loads an engineering product and makes its plan, finished product and similar products
        /// the order's own. Both grids are emptied first, so no rows from an earlier product
        /// survive. When nothing is chosen or matched, produto stays the freshly constructed
        /// EngenhariaProduto, and that instance's values are what every later step copies into the
        /// order and the form.
        /// </summary>
        private void ObterProdutoAcabado()
        {
            ControladorCadEngenhariaProduto controladorProduto = new ControladorCadEngenhariaProduto();
            EngenhariaProduto produto = new EngenhariaProduto();
            centrosTrabalhoBindingSource.List.Clear();
            centrosTrabalhoBindingSource.ResetBindings(false);

            produtoSimilarBindingSource.List.Clear();
            produtoSimilarBindingSource.ResetBindings(false);

            // An empty code box opens the modal search; the product is fetched through the
            // controller only when the dialog comes back with a non-empty selection.
            if (txtCodigoEngenharia.Text == "")
            {
                TelaConsultaCadastros tela = new TelaConsultaCadastros(EConsultaIndustria.Engenharia_Produto, true);
                tela.ShowDialog();
                if (tela.CodigoSelecionadoS != "")
                {
                    produto = controladorProduto.ObterEngenhariaPorCodigo(tela.CodigoSelecionado);
                }
            }
            else
            {
                // A typed code is matched as a prefix, so typing 12 can match 12, 120 or 1234;
                // only the first returned row is loaded, in whatever order the query returns them.
                FiltrosConsulta consulta = new FiltrosConsulta();
                consulta.eConsulta = EConsultaIndustria.Engenharia_Produto;
                consulta.Campo = "Código";
                consulta.Criterio = ECriterioConsulta.comecando_com;
                consulta.TipoDeDado = ETipoDeDado.TEXTO;
                consulta.Condicao = txtCodigoEngenharia.Text;
                CtrlConsultaCadastros consultaCadastros = new CtrlConsultaCadastros();
                List<RetornoConsulta> retorno = consultaCadastros.Consultar(consulta);
                if (retorno.Count > 0)
                {
                    RetornoConsulta selecionado = retorno[0];
                    if (selecionado != null) produto = controladorProduto.ObterEngenhariaPorCodigo(long.Parse(selecionado.Codigo));
                }
            }
            ordemProducao.ProdutoAcabado = produto.ProdutoAcabado;
            ordemProducao.ProducaoSequenciada = produto.ProducaoSequenciada;
            // A quantity per load of zero or less is stored as 1, so the load total computed below
            // cannot be zero from this source: 0 becomes 1, while 2.5 stays 2.5.
            ordemProducao.QuantidadePorCarga = produto.QuantidadePorCarga > 0 ? produto.QuantidadePorCarga : 1;
            ordemProducao.ProdutoSimilar = produto.ProdutoSimilares;
            ordemProducao.Plano = produto.Plano;
            // Each centre's costs are turned into totals for this order, and the centre is added
            // to the grid in plan order, which AddMP relies on when it indexes CentrosTrabalho by
            // grid row.
            foreach (ICentroTrabalho ct in ordemProducao.Plano.CentrosTrabalho)
            {
                // A non-zero operation cost is treated as a rate per hour and multiplied by the
                // production time in hours: cost 40 with time 01:30:00 gives 40 × 1.5 = 60.
                // TotalHours is a double, so it passes through a string to become a decimal.
                // AtualizarValoresTela later divides by the same hours to get the rate back.
                ct.CustoOperacao = ct.CustoOperacao == 0 ? 0 : ct.CustoOperacao * decimal.Parse(UtlFormatacao.ConverteParaTimeSpan(ct.TempoProducao).TotalHours.ToString());
                foreach (IMateriaPrima mp in ct.MateriasPrimas)
                {
                    // Line totals are quantity times unit cost, e.g. 3 × 2.50 = 7.50;
                    // intermediates and scrap below use the same rule.
                    mp.CustoTotal = mp.Quantidade * mp.CustoUnitario;
                }
                foreach (IProdutoAcabado pi in ct.ProdutosIntermediarios)
                {
                    pi.CustoTotal = pi.CustoUnitario * pi.Quantidade;
                }
                foreach (IRefugo refugo in ct.Refugos)
                {
                    refugo.CustoTotal = refugo.CustoUnitario * refugo.Quantidade;
                }
                foreach (IEstacaoTrabalho est in ct.EstacoesTrabalho)
                {
                    // Stations and machines get the same rate-times-hours conversion as the centre
                    // itself, each from its own production time.
                    est.CustoOperacao = est.CustoOperacao == 0 ? 0 : est.CustoOperacao * decimal.Parse(UtlFormatacao.ConverteParaTimeSpan(est.TempoProducao).TotalHours.ToString());
                }
                foreach (IMaquina maq in ct.Maquinas)
                {
                    maq.CustoOperacao = maq.CustoOperacao == 0 ? 0 : maq.CustoOperacao * decimal.Parse(UtlFormatacao.ConverteParaTimeSpan(maq.TempoProducao).TotalHours.ToString());
                }
                foreach (IMaoDeObra mdo in ct.MaoDeObras)
                {
                    mdo.Codigo = 0;
                }
                centrosTrabalhoBindingSource.Add(ct);
            }
            txtCodigoEngenharia.Text = produto.Codigo.ToString();
            txtCodigoPA.Text = produto.ProdutoAcabado.Codigo.ToString();
            txtNomePA.Text = produto.ProdutoAcabado.Nome;
            txtCodPlano.Text = ordemProducao.Plano.Codigo.ToString();
            txtNomePlano.Text = ordemProducao.Plano.Nome;
            var controladorProdutoAcabado = new ControladorCadProdutoAcabado();
            // The ERP record supplies the units the product may be produced in; the product's own
            // production unit is then picked out of that list.
            ProdutoERP produtoERP = controladorProdutoAcabado.ObterProdutoERPPorCodigo(produto.ProdutoAcabado.Codigo);
            produtoSimilarBindingSource.DataSource = produto.ProdutoSimilares;

            cbUnidadesPA.DataSource = PreencherComboUnidades(produtoERP.Unidades);
            // FindString looks for the first item beginning with the same "code | name - sigla"
            // text that PreencherComboUnidades builds; when no item matches it returns -1 and the
            // combo ends up with nothing selected.
            cbUnidadesPA.SelectedIndex = cbUnidadesPA.FindString(produto.ProdutoAcabado.UnidadeProducao.Codigo + " | " + produto.ProdutoAcabado.UnidadeProducao.Nome + " - " + produto.ProdutoAcabado.UnidadeProducao.Sigla);
            txtLoteMinimo.Text = produto.LoteMinimo.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Quatro));
            mskCiclo.Text = produto.TempoProducao;
            txtQtdePorCarga.Text = ordemProducao.QuantidadePorCarga.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Quatro));
            // A newly loaded product starts with one load, so the total equals the quantity per
            // load: 2.5 × 1 gives 2.5000.
            txtQuantidadeCarga.Text = 1m.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Quatro));
            txtQtdeTotal.Text = (decimal.Parse(txtQtdePorCarga.Text) * decimal.Parse(txtQuantidadeCarga.Text)).ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Quatro));
            chkProducaoSequenciada.Checked = produto.ProducaoSequenciada;
            PreencherComboSaidaPA();
        }
        /// <summary>
        /// Replaces only the order's plan, the work-centre grid and the cycle, leaving the finished
        /// product and similar products as they were. Unlike ObterProdutoAcabado it does not
        /// convert operation costs into totals, so the centres are bound with the costs exactly as
        /// the controller returns them. The dialog branch checks the numeric CodigoSelecionado
        /// rather than its string form.
        /// </summary>
        private void ObterPlanoProducao()
        {
            IPlanoProducao plano = new PlanoProducao();
            ControladorCadPlanoProducao ctrlCadPlano = new ControladorCadPlanoProducao();
            if (txtCodPlano.Text == "")
            {
                TelaConsultaCadastros telaConsulta = new TelaConsultaCadastros(EConsultaIndustria.Plano_Producao, true);
                telaConsulta.ShowDialog();
                if (telaConsulta.CodigoSelecionado > 0)
                {
                    plano = ctrlCadPlano.ObterPlanoProducaoPorCodigo(telaConsulta.CodigoSelecionado);
                }
            }
            else
            {
                FiltrosConsulta consulta = new FiltrosConsulta();
                consulta.eConsulta = EConsultaIndustria.Plano_Producao;
                consulta.Campo = "Código";
                consulta.Criterio = ECriterioConsulta.comecando_com;
                // The plan code is sent as an integer, while the other lookups send their codes as
                // text.
                consulta.TipoDeDado = ETipoDeDado.INTEIRO;
                consulta.Condicao = txtCodPlano.Text;

                CtrlConsultaCadastros consultaCadastros = new CtrlConsultaCadastros();
                List<RetornoConsulta> retornoPesquisa = consultaCadastros.Consultar(consulta);
                RetornoConsulta selecionado = retornoPesquisa.Count > 0 ? retornoPesquisa[0] : null;
                if (selecionado != null)
                {
                    plano = ctrlCadPlano.ObterPlanoProducaoPorCodigo(long.Parse(selecionado.Codigo));
                }
            }
            // A code of 0 is taken as no plan found; returning here keeps the current plan, grid
            // and text boxes untouched.
            if (plano.Codigo == 0)
                return;

            ordemProducao.Plano = plano;
            // The grid is cleared first, so its rows are this plan's work centres in the plan's
            // order, as the row-index lookups expect.
            centrosTrabalhoBindingSource.List.Clear();
            foreach (ICentroTrabalho centroTrabalho in plano.CentrosTrabalho)
            {
                centrosTrabalhoBindingSource.Add(centroTrabalho);
            }
            txtCodPlano.Text = plano.Codigo.ToString();
            txtNomePlano.Text = plano.Nome;
            // The cycle shown now comes from the plan itself rather than from an engineering
            // product.
            mskCiclo.Text = plano.Ciclo.ToString();
            PreencherComboSaidaPA();
        }
        /// <summary>
        /// Loads a scrap item into the scrap entry fields. There is no early return as in the plan
        /// lookup, so a search that finds nothing still overwrites the boxes with the values of the
        /// new Refugo.
        /// </summary>
        private void ObterRefugo()
        {
            ControladorCadRefugo controladorRefugo = new ControladorCadRefugo();
            Refugo refugo = new Refugo();

            if (TxtCodigoRefugo.Text == "")
            {
                TelaConsultaCadastros tela = new TelaConsultaCadastros(EConsultaIndustria.Refugo, true);
                tela.ShowDialog();
                if (tela.CodigoSelecionadoS != "")
                {
                    refugo = controladorRefugo.ObterRefugoPorCodigo(tela.CodigoSelecionado);
                }
            }
            else
            {
                FiltrosConsulta consulta = new FiltrosConsulta();
                consulta.eConsulta = EConsultaIndustria.Refugo;
                consulta.Campo = "Código";
                consulta.Criterio = ECriterioConsulta.comecando_com;
                consulta.TipoDeDado = ETipoDeDado.TEXTO;
                consulta.Condicao = TxtCodigoRefugo.Text;
                CtrlConsultaCadastros consultaCadastros = new CtrlConsultaCadastros();
                List<RetornoConsulta> retornoPesquisa = consultaCadastros.Consultar(consulta);
                var selecionado = retornoPesquisa.Count > 0 ? retornoPesquisa[0] : null;
                if (selecionado != null)
                    refugo = controladorRefugo.ObterRefugoPorCodigo(long.Parse(selecionado.Codigo));
            }

            TxtCodigoRefugo.Text = refugo.Codigo.ToString();
            TxtNomeRefugo.Text = refugo.Nome;
            // The unit list comes from the ERP record under the same code, and the scrap's own
            // unit is then selected from it by display text.
            ProdutoERP produtoERP = controladorRefugo.ObterProdutoERPPorCodigo(refugo.Codigo);

            CbUnidadeRefugo.DataSource = PreencherComboUnidades(produtoERP.Unidades);
            CbUnidadeRefugo.SelectedIndex = CbUnidadeRefugo.FindString(refugo.Unidade.Codigo + " | " + refugo.Unidade.Nome + " - " + refugo.Unidade.Sigla);
            // Percentage and quantity restart at zero, formatted with four decimals, for each
            // looked-up item.
            TxtPercentualRefugo.Text = 0.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Quatro));
            TxtQuantidadeRefugo.Text = 0.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Quatro));
        }
        /// <summary>
        /// Turns each unit into one display string "code | name - sigla": code 3, name Quilograma,
        /// sigla KG gives "3 | Quilograma - KG". The lookups build the same string from the
        /// record's own unit and pass it to FindString, so the two formats must stay identical for
        /// the selection to work. An empty list gives an empty combo.
        /// </summary>
        private List<string> PreencherComboUnidades(List<SabreSuite.SabreAutomacao.PrototipoCriador.Interfaces.DominioProblema.IUnidadeMedida> unidades)
        {
            List<string> lstUnidades = new List<string>();
            foreach (SabreSuite.SabreAutomacao.PrototipoCriador.Interfaces.DominioProblema.IUnidadeMedida unidade in unidades)
            {
                lstUnidades.Add(unidade.Codigo + " | " + unidade.Nome + " - " + unidade.Sigla);
            }
            return lstUnidades;
        }

        /// <summary>
        /// Rescales the whole order from the load count held in QuantidadeAtual to the one now
        /// typed in txtQuantidadeCarga. Every time, quantity and worked-hours figure is divided by
        /// the old count and multiplied by the new one, and each cost is then recomputed from the
        /// new figure. All the scaling reads the text box, not the argument.
        /// </summary>
        private void AtualizarValoresTela(decimal quantidade)
        {
            double quantidadeCarga;
            // A batch count that cannot be parsed, or is not above zero, puts the last accepted
            // count and its total back in the fields and leaves every time, quantity and cost as
            // it was.
            if (double.TryParse(txtQuantidadeCarga.Text, out quantidadeCarga) && quantidadeCarga > 0)
            {
                // Cycle example: 02:00:00 with QuantidadeAtual 2 and a new count of 3 becomes 2 h
                // / 2 × 3 = 03:00:00. The ticks are scaled as doubles and truncated back to whole
                // ticks.
                TimeSpan ciclo = UtlFormatacao.ConverteParaTimeSpan(mskCiclo.Text);
                ciclo = TimeSpan.FromTicks((long)((ciclo.Ticks / (double.Parse(QuantidadeAtual.ToString()))) * double.Parse(txtQuantidadeCarga.Text)));
                mskCiclo.Text = UtlFormatacao.FormatarHoraMinutoSegundo(ciclo);
                // The total is rebuilt from the two boxes: 2.5 per load with 3 loads gives 7.5000.
                txtQtdeTotal.Text = (decimal.Parse(txtQtdePorCarga.Text) * decimal.Parse(txtQuantidadeCarga.Text)).ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Quatro));

                foreach (ICentroTrabalho centroTrabalho in ordemProducao.Plano.CentrosTrabalho)
                {
                    // The hourly rate has to be recovered before TempoProducao is overwritten,
                    // because it is the current cost divided by the current hours: 100 over
                    // 02:00:00 gives 50 per hour. Computing it after the time update would divide
                    // by the new hours instead. A zero cost stays zero and skips the division.
                    decimal custoOperacaoUnitario = centroTrabalho.CustoOperacao == 0 ? 0 : centroTrabalho.CustoOperacao / decimal.Parse(UtlFormatacao.ConverteParaTimeSpan(centroTrabalho.TempoProducao).TotalHours.ToString());

                    TimeSpan t = UtlFormatacao.ConverteParaTimeSpan(centroTrabalho.TempoProducao.ToString());
                    t = TimeSpan.FromTicks((long)((t.Ticks / (double.Parse(QuantidadeAtual.ToString()))) * double.Parse(txtQuantidadeCarga.Text)));
                    centroTrabalho.TempoProducao = UtlFormatacao.FormatarHoraMinutoSegundo(t);
                    // The new cost is the recovered rate times the new hours: 50 per hour over
                    // 03:00:00 gives 150.
                    centroTrabalho.CustoOperacao = custoOperacaoUnitario * decimal.Parse(UtlFormatacao.ConverteParaTimeSpan(centroTrabalho.TempoProducao).TotalHours.ToString());
                    foreach (IMateriaPrima mp in centroTrabalho.MateriasPrimas)
                    {
                        // A quantity is scaled by the same ratio: 4 with counts going from 2 to 3
                        // becomes 4 / 2 × 3 = 6, and its total cost follows. This needs
                        // QuantidadeAtual to be non-zero; the store at the end of this branch only
                        // keeps counts that passed the > 0 check.
                        mp.Quantidade = mp.Quantidade / QuantidadeAtual * decimal.Parse(txtQuantidadeCarga.Text);
                        mp.CustoTotal = mp.Quantidade * mp.CustoUnitario;
                    }
                    foreach (IProdutoAcabado pi in centroTrabalho.ProdutosIntermediarios)
                    {
                        pi.Quantidade = pi.Quantidade / QuantidadeAtual * decimal.Parse(txtQuantidadeCarga.Text);
                        pi.CustoTotal = pi.Quantidade * pi.CustoUnitario;
                    }
                    foreach (IRefugo refugo in centroTrabalho.Refugos)
                    {
                        refugo.Quantidade = refugo.Quantidade / QuantidadeAtual * decimal.Parse(txtQuantidadeCarga.Text);
                        refugo.CustoTotal = refugo.Quantidade * refugo.CustoUnitario;
                    }
                    foreach (IEstacaoTrabalho est in centroTrabalho.EstacoesTrabalho)
                    {
                        // Stations and machines follow the centre's order of steps: rate from the
                        // old time, then the scaled time, then rate times the new hours.
                        decimal custoOperacaoUnitarioEst = est.CustoOperacao == 0 ? 0 : est.CustoOperacao / decimal.Parse(UtlFormatacao.ConverteParaTimeSpan(est.TempoProducao).TotalHours.ToString());

                        TimeSpan te = UtlFormatacao.ConverteParaTimeSpan(est.TempoProducao.ToString());
                        te = TimeSpan.FromTicks((long)((te.Ticks / (double.Parse(QuantidadeAtual.ToString()))) * double.Parse(txtQuantidadeCarga.Text)));
                        est.TempoProducao = UtlFormatacao.FormatarHoraMinutoSegundo(te);
                        est.CustoOperacao = custoOperacaoUnitarioEst * decimal.Parse(UtlFormatacao.ConverteParaTimeSpan(est.TempoProducao).TotalHours.ToString());
                    }
                    foreach (IMaquina maq in centroTrabalho.Maquinas)
                    {
                        decimal custoOperacaoUnitarioMaq = maq.CustoOperacao == 0 ? 0 : maq.CustoOperacao / decimal.Parse(UtlFormatacao.ConverteParaTimeSpan(maq.TempoProducao).TotalHours.ToString());

                        TimeSpan tm = UtlFormatacao.ConverteParaTimeSpan(maq.TempoProducao.ToString());
                        tm = TimeSpan.FromTicks((long)((tm.Ticks / (double.Parse(QuantidadeAtual.ToString()))) * double.Parse(txtQuantidadeCarga.Text)));
                        maq.TempoProducao = UtlFormatacao.FormatarHoraMinutoSegundo(tm);
                        maq.CustoOperacao = custoOperacaoUnitarioMaq * decimal.Parse(UtlFormatacao.ConverteParaTimeSpan(maq.TempoProducao).TotalHours.ToString());
                    }
                    foreach (IMaoDeObra mdo in centroTrabalho.MaoDeObras)
                    {
                        // Labour scales its worked hours, and its cost is the stored hourly cost
                        // times the new hours, so no rate has to be recovered first: CustoHora 20
                        // over 01:30:00 gives 30.
                        TimeSpan td = UtlFormatacao.ConverteParaTimeSpan(mdo.HorasTrabalhadas);
                        td = TimeSpan.FromTicks((long)((td.Ticks / (double.Parse(QuantidadeAtual.ToString()))) * double.Parse(txtQuantidadeCarga.Text)));
                        mdo.HorasTrabalhadas = UtlFormatacao.FormatarHoraMinutoSegundo(td);
                        mdo.CustoMaoDeObra = mdo.CustoHora * decimal.Parse(UtlFormatacao.ConverteParaTimeSpan(mdo.HorasTrabalhadas).TotalHours.ToString());
                    }
                }
                // A single reset refreshes the grid once every centre has been changed.
                centrosTrabalhoBindingSource.ResetBindings(false);
                // Storing the new count makes it the base for the next call; without this, a later
                // change would divide by an older count and scale the figures wrongly.
                QuantidadeAtual = decimal.Parse(txtQuantidadeCarga.Text);
            }
            else
            {
                txtQuantidadeCarga.Text = QuantidadeAtual.ToString("N10");
                txtQtdeTotal.Text = (decimal.Parse(txtQtdePorCarga.Text) * QuantidadeAtual).ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Quatro));
                MessageBox.Show("Informe uma quantidade válida!", "Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtQuantidadeCarga.Focus();
            }
        }
        /// <summary>
        /// Adds the material shown in the entry fields to the work centre at the current row of
        /// gridMPCentroTrabalho. A blank name means no material has been looked up, and nothing
        /// happens. The material is fetched again by code through the controller, so only its
        /// quantity, total cost and component link come from the form.
        /// </summary>
        private void AddMP()
        {
            if (txtNomeMP.Text != "")
            {
                ControladorCadMateriaPrima ctrlMP = new ControladorCadMateriaPrima();
                IMateriaPrima mp = ctrlMP.ObterMateriaPrima(txtCodigoMP.Text);
                mp.Quantidade = decimal.Parse(txtQuantidadeMP.Text);
                // The total cost is quantity times unit cost, e.g. 2 × 3.50 = 7.00.
                mp.CustoTotal = mp.Quantidade * mp.CustoUnitario;
                // Any combo item after the first links the material to a component. The text is
                // split at " | " and "-|-": for "X | 12-|-Y" the type is "X" and the code is the
                // 12 between the two separators.
                if (cbComponente.SelectedIndex > 0)
                {
                    mp.TipoComponenteVinculo = cbComponente.Text.Substring(0, cbComponente.Text.IndexOf(" | "));
                    mp.CodigoVinculoComponente = long.Parse(cbComponente.Text.Substring((cbComponente.Text.IndexOf(" | ") + 3), (cbComponente.Text.IndexOf("-|-") - (cbComponente.Text.IndexOf(" | ") + 3))));
                }
                // The grid row index is used as an index into Plano.CentrosTrabalho, which holds
                // only while the grid lists those centres in the same order.
                ordemProducao.Plano.CentrosTrabalho[gridMPCentroTrabalho.CurrentRow.Index].MateriasPrimas.Add(mp);
                centrosTrabalhoBindingSource.ResetBindings(false);
                // The entry fields are cleared and focus returns to the code box, so the next
                // material can be typed straight away.
                txtCodigoMP.Text = "";
                txtNomeMP.Text = "";
                cbUnidadeMP.DataSource = null;
                cbUnidadeMP.Items.Clear();
                txtQuantidadeMP.Text = 0m.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Quatro));
                txtCodigoMP.Focus();
            }
        }
        /// <summary>
        /// Loads an intermediate product into its entry fields by dialog or prefix search, fills
        /// the unit combo from the ERP record and zeroes the quantity. Records here are fetched by
        /// their string code, whereas the engineering product is fetched by a parsed long.
        /// </summary>
        private void ObterProdutoIntermediario()
        {
            ControladorCadProdutoAcabado controladorProdutoAcabado = new ControladorCadProdutoAcabado();
            ProdutoAcabado produto = new ProdutoAcabado();
            if (txtCodigoPI.Text == "")
            {
                TelaConsultaCadastros tela = new TelaConsultaCadastros(EConsultaIndustria.Produto_Intermediario, true);
                tela.ShowDialog();
                if (tela.CodigoSelecionadoS != "")
                {
                    produto = controladorProdutoAcabado.ObterProdutoAcabado(tela.CodigoSelecionadoS);
                }
            }
            else
            {
                FiltrosConsulta consulta = new FiltrosConsulta();
                consulta.eConsulta = EConsultaIndustria.Produto_Intermediario;
                consulta.Campo = "Código";
                consulta.Criterio = ECriterioConsulta.comecando_com;
                consulta.TipoDeDado = ETipoDeDado.TEXTO;
                consulta.Condicao = txtCodigoPI.Text;

                CtrlConsultaCadastros consultaCadastros = new CtrlConsultaCadastros();
                List<RetornoConsulta> retornoPesquisa = consultaCadastros.Consultar(consulta);
                var selecionado = retornoPesquisa.Count > 0 ? retornoPesquisa[0] : null;
                if (selecionado != null) produto = controladorProdutoAcabado.ObterProdutoAcabado(selecionado.Codigo);
            }
            txtCodigoPI.Text = produto.Codigo.ToString();
            txtNomePI.Text = produto.Nome;
            ProdutoERP produtoERP = controladorProdutoAcabado.ObterProdutoERPPorCodigo(produto.Codigo);

            cbUnidadePI.DataSource = PreencherComboUnidades(produtoERP.Unidades);
            cbUnidadePI.SelectedIndex = cbUnidadePI.FindString(produto.UnidadeProducao.Codigo + " | " + produto.UnidadeProducao.Nome + " - " + produto.UnidadeProducao.Sigla);
            txtQuantidadePI.Text = 0.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Quatro));
        }
        /// <summary>
        /// Fills the similar-product entry fields. It searches the same intermediate-product
        /// registry as ObterProdutoIntermediario and sets no quantity. The code is written back
        /// without ToString because this product's code is a string.
        /// </summary>
        private void ObterProdutoSimilar()
        {
            ControladorCadProdutoAcabado controladorProdutoAcabado = new ControladorCadProdutoAcabado();
            ProdutoAcabado produto = new ProdutoAcabado();
            if (txtCodigoProductSimilar.Text == "")
            {
                TelaConsultaCadastros tela = new TelaConsultaCadastros(EConsultaIndustria.Produto_Intermediario, true);
                tela.ShowDialog();
                if (tela.CodigoSelecionadoS != "")
                {
                    produto = controladorProdutoAcabado.ObterProdutoAcabado(tela.CodigoSelecionadoS);
                }
            }
            else
            {
                FiltrosConsulta consulta = new FiltrosConsulta();
                consulta.eConsulta = EConsultaIndustria.Produto_Intermediario;
                consulta.Campo = "Código";
                consulta.Criterio = ECriterioConsulta.comecando_com;
                consulta.TipoDeDado = ETipoDeDado.TEXTO;
                consulta.Condicao = txtCodigoProductSimilar.Text;
                CtrlConsultaCadastros consultaCadastros = new CtrlConsultaCadastros();
                List<RetornoConsulta> retorno = consultaCadastros.Consultar(consulta);
                if (retorno.Count > 0)
                {
                    RetornoConsulta selecionado = retorno[0];
                    if (selecionado != null) produto = controladorProdutoAcabado.ObterProdutoAcabado(selecionado.Codigo);
                }
            }
            txtCodigoProductSimilar.Text = produto.Codigo;
            txtNomeProductSimilar.Text = produto.Nome;
            ProdutoERP produtoERP = controladorProdutoAcabado.ObterProdutoERPPorCodigo(produto.Codigo);

            cbUnidadeSimilar.DataSource = PreencherComboUnidades(produtoERP.Unidades);
            cbUnidadeSimilar.SelectedIndex = cbUnidadeSimilar.FindString(produto.UnidadeProducao.Codigo + " | " + produto.UnidadeProducao.Nome + " - " + produto.UnidadeProducao.Sigla);
        }
        /// <summary>
        /// Loads a raw material into the entry fields that AddMP later reads; the name box filled
        /// here is the one AddMP checks before adding anything.
        /// </summary>
        private void ObterMateriaPrima()
        {
            ControladorCadMateriaPrima controladorMateriaPrima = new ControladorCadMateriaPrima();
            IMateriaPrima materiaPrima = new MateriaPrima();

            if (txtCodigoMP.Text == "")
            {
                TelaConsultaCadastros tela = new TelaConsultaCadastros(EConsultaIndustria.Materia_Prima, true);
                tela.ShowDialog();
                if (tela.CodigoSelecionadoS != "")
                    materiaPrima = controladorMateriaPrima.ObterMateriaPrima(tela.CodigoSelecionadoS);
            }
            else
            {
                FiltrosConsulta consulta = new FiltrosConsulta();
                consulta.eConsulta = EConsultaIndustria.Materia_Prima;
                consulta.Campo = "Código";
                consulta.Criterio = ECriterioConsulta.comecando_com;
                consulta.TipoDeDado = ETipoDeDado.TEXTO;
                consulta.Condicao = txtCodigoMP.Text;

                CtrlConsultaCadastros consultaCadastros = new CtrlConsultaCadastros();
                List<RetornoConsulta> retornoPesquisa = consultaCadastros.Consultar(consulta);
                var selecionado = retornoPesquisa.Count > 0 ? retornoPesquisa[0] : null;
                if (selecionado != null)
                    materiaPrima = controladorMateriaPrima.ObterMateriaPrima(selecionado.Codigo);
            }
            txtCodigoMP.Text = materiaPrima.Codigo.ToString();
            txtNomeMP.Text = materiaPrima.Nome;

            // The unit list comes from the ERP record under the material's code, and the
            // material's production unit is then selected in it.
            ProdutoERP produtoERP = controladorMateriaPrima.ObterProdutoERPPorCodigo(materiaPrima.Codigo);
            cbUnidadeMP.DataSource = PreencherComboUnidades(produtoERP.Unidades);
            cbUnidadeMP.SelectedIndex = cbUnidadeMP.FindString(materiaPrima.UnidadeProducao.Codigo + " | " + materiaPrima.UnidadeProducao.Nome + " - " + materiaPrima.UnidadeProducao.Sigla);
            // The quantity restarts at 0.0000 for each newly looked-up material.
            txtQuantidadeMP.Text = 0.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Quatro));
        }
        /// <summary>
        /// Rebuilds the tree from scratch with one root node for the order and one child per work
        /// centre. Under each centre there are up to three group nodes, for stations, machines and
        /// raw materials, each holding one leaf per item. A group whose list is empty is left out.
        /// </summary>
        private void CarregarArvoreOrdemProducao()
        {
            TvOrdemProducao.Nodes.Clear();
            // Because the tree was just cleared, this root is always Nodes[0].
            TvOrdemProducao.Nodes.Add("Ordem de Produção Número: " + ordemProducao.Numero + " Quantidade: " + ordemProducao.Quantidade.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Quatro)) + " Data de Criação: " + ordemProducao.DataCriacao.ToString() + " Status: " + ordemProducao.Status.ToString());

            // indiceCentro is the index of the current work-centre node, and indiceGrupo is the index of the
            // group node under it that receives the children.
            int indiceCentro = 0;
            int indiceGrupo = 0;
            try
            {
                foreach (ICentroTrabalho ct in ordemProducao.Plano.CentrosTrabalho)
                {
                    TvOrdemProducao.Nodes[0].Nodes.Add("Centro de Trabalho :" + ct.Nome + " Status: " + ct.Status.ToString());
                    indiceGrupo = 0;
                    // Example: a centre with no stations but with machines and materials gets the
                    // machine group at index 0 and the material group at index 1, each found
                    // through Nodes.Count - 1.
                    if (ct.EstacoesTrabalho.Count > 0)
                    {
                        TvOrdemProducao.Nodes[0].Nodes[indiceCentro].Nodes.Add("Estações de Trabalho");
                        foreach (IEstacaoTrabalho estacao in ct.EstacoesTrabalho)
                        {
                            TvOrdemProducao.Nodes[0].Nodes[indiceCentro].Nodes[indiceGrupo].Nodes.Add(estacao.Codigo + " - " + estacao.Nome + " Tempo de Produção: " + estacao.TempoProducao);
                        }
                    }
                    if (ct.Maquinas.Count > 0)
                    {
                        TvOrdemProducao.Nodes[0].Nodes[indiceCentro].Nodes.Add("Máquinas");
                        // After a group node is added, indiceGrupo moves to the last child so that
                        // items land under the group just created; the station group relies on
                        // indiceGrupo having been reset to 0.
                        if (TvOrdemProducao.Nodes[0].Nodes[indiceCentro].Nodes.Count > 0)
                            indiceGrupo = TvOrdemProducao.Nodes[0].Nodes[indiceCentro].Nodes.Count - 1;
                        foreach (IMaquina maq in ct.Maquinas)
                        {
                            TvOrdemProducao.Nodes[0].Nodes[indiceCentro].Nodes[indiceGrupo].Nodes.Add(maq.Codigo + " - " + maq.Nome + " Tempo de Produção: " + maq.TempoProducao);
                        }
                    }
                    if (ct.MateriasPrimas.Count > 0)
                    {
                        TvOrdemProducao.Nodes[0].Nodes[indiceCentro].Nodes.Add("Matérias Primas");
                        if (TvOrdemProducao.Nodes[0].Nodes[indiceCentro].Nodes.Count > 0)
                            indiceGrupo = TvOrdemProducao.Nodes[0].Nodes[indiceCentro].Nodes.Count - 1;
                        foreach (IMateriaPrima mp in ct.MateriasPrimas)
                        {
                            // Material quantities are shown with four decimals, matching the
                            // form's other quantity fields.
                            TvOrdemProducao.Nodes[0].Nodes[indiceCentro].Nodes[indiceGrupo].Nodes.Add(mp.Codigo + " - " + mp.Nome + " Quantidade: " + mp.Quantidade.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Quatro)));
                        }
                    }
                    // indiceCentro grows once per work centre, keeping it in step with the work-centre
                    // nodes added under the root.
                    indiceCentro++;
                }
            }
            catch (Exception ex)
            {
                // The error text is shown after the fixed message, and the tree is not cleared, so
                // it keeps whatever nodes were added before the failure.
                MessageBox.Show("Ocorreu um problema ao carregar a Tree View!" + ex.Message, "Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

    }
}

/*
 * Windows Forms logic for keeping a product engineering record: a finished product, a production
 * plan whose work centres carry raw materials, intermediate products, scrap, labour, stations and
 * machines, and a list of similar products. The lookup methods share one pattern: an empty code
 * box opens a search dialog, otherwise an exact-match query on "Código" runs and its first row is
 * loaded through the matching controller, and then the name and a unit combo are filled. The
 * shared state is EngProd plus the binding sources and grids over it, so a plan must be in EngProd
 * before the Add methods can append to the work centre chosen in a grid. Pesquisar loads a saved
 * record and works out its costs, LimparTela returns to a new record, and Excluir deletes after
 * confirmation and permission.
 */
using ZennoVio.Utilitarios;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZennoVio.Controladores.Cadastros;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Interfaces;
using ZennoVio.Controladores.Consultas;
using ZennoVio.CIH_WinForms.Consultas;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.CIH_WinForms.Configurações;
using SabreFramework.DominioProblema;
using SabreSuite.SabreAutomacao.PrototipoCriador.Interfaces.DominioProblema;

namespace ZennoVio.CIH_WinForms.Cadastros
{
    public partial class TelaCadEngenhariaProduto : Form
    {
        #region Métodos

        /// <summary>
        /// Fills the intermediate-product fields. If nothing is chosen or found, produto stays a
        /// freshly built ProdutoAcabado, and its default code and name are written back to the
        /// boxes. The ERP unit lookup then runs in every case.
        /// </summary>
        private void ObterProdutoIntermediario()
        {
            ControladorCadProdutoAcabado controladorProdutoAcabado = new ControladorCadProdutoAcabado();
            ProdutoAcabado produto = new ProdutoAcabado();
            // Only an exactly empty box opens the dialog; any other text, even spaces, goes to the
            // query branch.
            if (txtCodigoPI.Text == "")
            {
                TelaConsultaCadastros tela = new TelaConsultaCadastros(EConsultaIndustria.ProdutoAcabado, true);
                tela.ShowDialog();
                // This dialog reports its choice as a string code, and an empty string means the
                // user closed it without choosing.
                if (tela.CodigoSelecionadoS != "")
                {
                    produto = controladorProdutoAcabado.ObterProdutoAcabado(tela.CodigoSelecionadoS);
                }
            }
            else
            {
                // Exact equality on the "Código" column as an integer, with the typed text passed
                // unchanged as the condition.
                FiltrosConsulta filtroConsulta = new FiltrosConsulta();
                filtroConsulta.eConsulta = EConsultaIndustria.ProdutoAcabado;
                filtroConsulta.Campo = "Código";
                filtroConsulta.Criterio = ECriterioConsulta.Igual;
                filtroConsulta.TipoDeDado = ETipoDeDado.Inteiro;
                filtroConsulta.Condicao = txtCodigoPI.Text;
                var retorno = new CtrlConsultaCadastros().Consultar(filtroConsulta);
                // An empty result leaves the blank product, as ObterOperador does.
                RetornoConsulta cadastros = retorno.Count > 0 ? retorno[0] : null;
                if (cadastros != null)
                    produto = controladorProdutoAcabado.ObterProdutoAcabado(cadastros.Codigo);
            }

            // Writes back the stored code, so the box shows the loaded product's code, or the
            // blank product's default code when nothing was found.
            txtCodigoPI.Text = produto.Codigo.ToString();
            txtNomePI.Text = produto.Nome;
            
            var produtoERP = controladorProdutoAcabado.ObterProdutoERPPorCodigo(produto.Codigo);
            // Items come from PreencherComboUnidades in the form "code | name - sigla", e.g. unit
            // 3 "Quilo" "KG" gives "3 | Quilo - KG".
            cbUnidadePI.DataSource = PreencherComboUnidades(produtoERP.Unidades);
            // FindString looks for an item that starts with the same "code | name - sigla" text
            // built from the production unit; when no item matches it returns -1, and that index
            // leaves the combo with nothing selected.
            cbUnidadePI.SelectedIndex = cbUnidadePI.FindString(produto.UnidadeProducao.Codigo.ToString() + " | " + produto.UnidadeProducao.Nome + " - " + produto.UnidadeProducao.Sigla);
            
            // Quantity restarts at zero, formatted with two decimals.
            txtQuantidadePI.Text = 0.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Duas));
        }

        /// <summary>
        /// Same flow as ObterProdutoIntermediario for scrap, except that the dialog reports a
        /// numeric code, where a value of 0 or less means nothing was chosen, and the query
        /// result's string code is parsed to long.
        /// </summary>
        private void ObterRefugo()
        {
            ControladorCadRefugo controladorRefugo = new ControladorCadRefugo();
            Refugo refugo = new Refugo();
            if (TxtCodigoRefugo.Text == "")
            {
                TelaConsultaCadastros tela = new TelaConsultaCadastros(EConsultaIndustria.Refugo, true);
                tela.ShowDialog();
                if (tela.CodigoSelecionado > 0)
                {
                    refugo = controladorRefugo.ObterRefugoPorCodigo(tela.CodigoSelecionado);
                }
            }
            else
            {
                FiltrosConsulta filtroConsulta = new FiltrosConsulta();
                filtroConsulta.eConsulta = EConsultaIndustria.Refugo;
                filtroConsulta.Campo = "Código";
                filtroConsulta.Criterio = ECriterioConsulta.Igual;
                filtroConsulta.TipoDeDado = ETipoDeDado.Inteiro;
                filtroConsulta.Condicao = TxtCodigoRefugo.Text;
                var retorno = new CtrlConsultaCadastros().Consultar(filtroConsulta);
                RetornoConsulta cadastros = retorno.Count > 0 ? retorno[0] : null;
                if (cadastros != null)
                    refugo = controladorRefugo.ObterRefugoPorCodigo(long.Parse(cadastros.Codigo));
            }

            TxtCodigoRefugo.Text = refugo.Codigo.ToString();
            TxtNomeRefugo.Text = refugo.Nome;

            var produtoERP = controladorRefugo.ObterProdutoERPPorCodigo(refugo.Codigo);
            CbUnidadeRefugo.DataSource = PreencherComboUnidades(produtoERP.Unidades);
            CbUnidadeRefugo.SelectedIndex = CbUnidadeRefugo.FindString(refugo.Unidade.Codigo.ToString() + " | " + refugo.Unidade.Nome + " - " + refugo.Unidade.Sigla);

            // Both the scrap percentage and the quantity restart at zero.
            TxtPercentualRefugo.Text = 0.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Duas));
            TxtQuantidadeRefugo.Text = 0.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Duas));
        }

        /// <summary>
        /// Runs only while txtCodigo reads "0", which LimparTela sets and Pesquisar overwrites with
        /// the loaded code, so the plan can be picked only on a record that has not been loaded.
        /// </summary>
        private void ObterPlanoProducao()
        {
            if (txtCodigo.Text == "0")
            {
                IPlanoProducao plano = new PlanoProducao();
                ControladorCadPlanoProducao ctrlPlano = new ControladorCadPlanoProducao();
                if (txtCodPlano.Text == "")
                {
                    TelaConsultaCadastros tela = new TelaConsultaCadastros(EConsultaIndustria.PlanoProducao, true);
                    tela.ShowDialog();
                    if (tela.CodigoSelecionado > 0)
                    {
                        plano = ctrlPlano.ObterPlanoProducaoPorCodigo(tela.CodigoSelecionado);
                    }
                }
                else
                {
                    FiltrosConsulta filtroConsulta = new FiltrosConsulta();
                    filtroConsulta.eConsulta = EConsultaIndustria.PlanoProducao;
                    filtroConsulta.Campo = "Código";
                    filtroConsulta.Criterio = ECriterioConsulta.Igual;
                    // Unlike the other lookups, this one queries the code as Numerico rather than
                    // Inteiro.
                    filtroConsulta.TipoDeDado = ETipoDeDado.Numerico;
                    filtroConsulta.Condicao = txtCodPlano.Text;
                    var retorno = new CtrlConsultaCadastros().Consultar(filtroConsulta);
                    RetornoConsulta cadastros = retorno.Count > 0 ? retorno[0] : null;
                    if (cadastros != null)
                    {
                        plano = ctrlPlano.ObterPlanoProducaoPorCodigo(long.Parse(cadastros.Codigo));
                    }
                }

                // Putting the plan into EngProd and binding its work centres is what lets AddMP
                // and AddMaoDeObra index into CentrosTrabalho by grid row.
                EngProd.Plano = plano;
                centrosTrabalhoBindingSource.DataSource = plano.CentrosTrabalho;

                txtCodPlano.Text = plano.Codigo.ToString();
                txtNomePlano.Text = plano.Nome;
                // The cycle time shown is the plan's own Ciclo, overwriting whatever was typed in
                // mskCiclo.
                mskCiclo.Text = plano.Ciclo.ToString();
            }
        }

        /// <summary>
        /// Same flow as ObterProdutoIntermediario for raw materials; the search and the query both
        /// use the ProdutoFaturado consultation, and the dialog reports a string code.
        /// </summary>
        private void ObterMateriaPrima()
        {
            ControladorCadMateriaPrima controladorMP = new ControladorCadMateriaPrima();
            IMateriaPrima mp = new MateriaPrima();
            if (txtCodigoMP.Text == "")
            {
                TelaConsultaCadastros tela = new TelaConsultaCadastros(EConsultaIndustria.ProdutoFaturado, true);
                tela.ShowDialog();
                if (tela.CodigoSelecionadoS != "")
                    mp = controladorMP.ObterMateriaPrima(tela.CodigoSelecionadoS);
            }
            else
            {
                FiltrosConsulta filtroConsulta = new FiltrosConsulta();
                filtroConsulta.eConsulta = EConsultaIndustria.ProdutoFaturado;
                filtroConsulta.Campo = "Código";
                filtroConsulta.Criterio = ECriterioConsulta.Igual;
                filtroConsulta.TipoDeDado = ETipoDeDado.Inteiro;
                filtroConsulta.Condicao = txtCodigoMP.Text;
                var retorno = new CtrlConsultaCadastros().Consultar(filtroConsulta);
                RetornoConsulta cadastros = retorno.Count > 0 ? retorno[0] : null;
                if (cadastros != null) 
                    mp = controladorMP.ObterMateriaPrima(cadastros.Codigo);
            }

            txtCodigoMP.Text = mp.Codigo.ToString();
            txtNomeMP.Text = mp.Nome;

            var produtoERP = controladorMP.ObterProdutoERPPorCodigo(mp.Codigo);
            cbUnidadeMP.DataSource = PreencherComboUnidades(produtoERP.Unidades);
            cbUnidadeMP.SelectedIndex = cbUnidadeMP.FindString(mp.UnidadeProducao.Codigo.ToString() + " | " + mp.UnidadeProducao.Nome + " - " + mp.UnidadeProducao.Sigla);
            
            txtQuantidadeMP.Text = 0.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Duas));
        }

        /// <summary>
        /// Turns each unit into "code | name - sigla", keeping list order; an empty unit list gives
        /// an empty combo. The lookups and Pesquisar rebuild this same text for FindString, so the
        /// format has to change in all those places together.
        /// </summary>
        private List<string> PreencherComboUnidades(List<IUnidadeMedida> unidades)
        {
            List<string> stringUnidades = new List<string>();
            foreach (IUnidadeMedida um in unidades)
            {
                stringUnidades.Add(um.Codigo.ToString() + " | " + um.Nome + " - " + um.Sigla);
            }

            return stringUnidades;
        }

        /// <summary>
        /// With the default code of 0, a search dialog is shown first; if it is closed without a
        /// choice, codigo stays 0 and the screen is left as it was.
        /// </summary>
        private void Pesquisar(long codigo = 0)
        {
            if (codigo == 0)
            {
                var tela = new TelaConsultaCadastros(EConsultaIndustria.EngenhariaProduto, false);
                tela.ShowDialog();
                if (tela.CodigoSelecionado > 0)
                    codigo = tela.CodigoSelecionado;
            }

            if (codigo > 0)
            {
                // The result is treated as not found when its Codigo is 0.
                this.EngProd = controlador.ObterEngenhariaPorCodigo(codigo);
                // Units, grids, the reuse button and the costs are set only for a record that was
                // found; the text boxes below are filled either way from whatever object came
                // back.
                if (EngProd.Codigo > 0)
                {
                    // The finished product's unit combo is filled from its ERP units and then set
                    // to its production unit, using the same string-match approach as the lookups.
                    var produtoERP = new ControladorCadProdutoAcabado().ObterProdutoERPPorCodigo(this.EngProd.ProdutoAcabado.Codigo);
                    cbUnidadesPA.DataSource = PreencherComboUnidades(produtoERP.Unidades);
                    cbUnidadesPA.SelectedIndex = cbUnidadesPA.FindString(this.EngProd.ProdutoAcabado.UnidadeProducao.Codigo.ToString() + " | " + this.EngProd.ProdutoAcabado.UnidadeProducao.Nome + " - " + this.EngProd.ProdutoAcabado.UnidadeProducao.Sigla);

                    centrosTrabalhoBindingSource.DataSource = this.EngProd.Plano.CentrosTrabalho;
                    produtoSimilaresBindingSource.DataSource = this.EngProd.ProdutoSimilares;

                    btnReaproveitar.Enabled = true;

                    // The cost is recomputed from the plan's work centres each time the record is
                    // loaded, not read back as stored.
                    this.EngProd.CustoProducao = this.ObterCustoProducao();
                    // Per-product cost is total cost divided by quantity per load, with 1 used
                    // when that quantity is 0 or less so there is no division by zero; e.g. cost
                    // 500 with 4 per load gives 125, and with 0 per load gives 500.
                    this.EngProd.CustoPorProduto = this.EngProd.CustoProducao / (this.EngProd.QuantidadePorCarga > 0 ? this.EngProd.QuantidadePorCarga : 1);
                }


                txtCodigo.Text = this.EngProd.Codigo.ToString();
                txtCodigoPA.Text = this.EngProd.ProdutoAcabado.Codigo.ToString();
                txtNomePA.Text = this.EngProd.ProdutoAcabado.Nome;
                txtCodPlano.Text = this.EngProd.Plano.Codigo.ToString();
                txtNomePlano.Text = this.EngProd.Plano.Nome;

                txtLoteMinimo.Text = this.EngProd.LoteMinimo.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Duas));
                mskCiclo.Text = this.EngProd.TempoProducao;
                // EngenhariaPadrao is a numeric flag, and only the value 1 ticks the box.
                chkEngPadrao.Checked = this.EngProd.EngenhariaPadrao == 1;

                chkProducaoSequenciada.Checked = this.EngProd.ProducaoSequenciada;
                txtQtdePorCarga.Text = this.EngProd.QuantidadePorCarga.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Duas));


                // Costs are shown with no decimals, while quantities and the minimum lot use two.
                this.txtCustoProducao.Text = this.EngProd.CustoProducao.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Zero));
                this.txtCustoPorProduto.Text = this.EngProd.CustoPorProduto.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Zero));
            }

        }

        /// <summary>
        /// Adds up, for each work centre, its own operation cost and the costs of all its raw
        /// materials, intermediate products, scrap items, labour entries, stations and machines.
        /// Returns 0 when the record has no code or the plan has no work centres. Example: one
        /// centre with operation cost 100, raw materials costing 20 and 30, and one labour entry of
        /// 50 gives 200. Scrap cost is added to the total, not taken away.
        /// </summary>
        private decimal ObterCustoProducao()
        {
            decimal result = 0;
            if (EngProd.Codigo > 0)
            {
                if (EngProd.Plano.CentrosTrabalho.Count > 0)
                {
                    foreach (ICentroTrabalho ctr in EngProd.Plano.CentrosTrabalho)
                    {
                        result += ctr.CustoOperacao;
                        foreach (IMateriaPrima mp in ctr.MateriasPrimas)
                        {
                            result += mp.CustoTotal;
                        }
                        foreach (IProdutoAcabado pi in ctr.ProdutosIntermediarios)
                        {
                            result += pi.CustoTotal;
                        }
                        foreach (IRefugo rf in ctr.Refugos)
                        {
                            result += rf.CustoTotal;
                        }
                        foreach (IMaoDeObra mo in ctr.MaoDeObras)
                        {
                            result += mo.CustoMaoDeObra;
                        }
                        foreach (IEstacaoTrabalho et in ctr.EstacoesTrabalho)
                        {
                            result += et.CustoOperacao;
                        }
                        foreach (IMaquina maq in ctr.Maquinas)
                        {
                            result += maq.CustoOperacao;
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Puts the screen back to a new record. The "0" in txtCodigo is what ObterPlanoProducao
        /// checks before it lets a plan be picked.
        /// </summary>
        private void LimparTela()
        {
            txtCodigo.Text = "0";

            txtCodigoPA.Text = "";
            txtNomePA.Text = "";

            txtLoteMinimo.Text = 0.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Duas));
            // Zero time in the cycle box's "0000:00:00" layout.
            mskCiclo.Text = "0000:00:00";

            txtCodPlano.Text = "";
            txtNomePlano.Text = "";

            txtCodigoMP.Text = "";
            txtNomeMP.Text = "";
            txtCodigoProductSimilar.Text = "";
            txtNomeProductSimilar.Text = "";
            txtQuantidadeMP.Text = 0.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Duas));
            // Each unit combo has its DataSource set to null before Items.Clear, because WinForms
            // does not allow Items to be changed while a DataSource is set.
            cbUnidadeMP.DataSource = null;
            cbUnidadeMP.Items.Clear();

            txtCodigoPI.Text = "";
            txtNomePI.Text = "";
            txtQuantidadePI.Text = 0.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Duas));
            cbUnidadesPA.DataSource = null;
            cbUnidadesPA.Items.Clear();
            cbUnidadePI.DataSource = null;
            cbUnidadePI.Items.Clear();
            cbUnidadeSimilar.DataSource = null;
            cbUnidadeSimilar.Items.Clear();

            TxtCodigoRefugo.Text = "";
            TxtNomeRefugo.Text = "";
            TxtQuantidadeRefugo.Text = 0.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Duas));
            CbUnidadeRefugo.DataSource = null;
            CbUnidadeRefugo.Items.Clear();

            txtMOCodigoOperador.Text = "";
            txtMONomeOperador.Text = "";

            // A fresh EngenhariaProduto replaces the loaded one, and the similar-products binding
            // is pointed at its list before the lists and grids are emptied below.
            EngProd = new EngenhariaProduto();
            produtoSimilaresBindingSource.DataSource = EngProd.ProdutoSimilares;
            
            centrosTrabalhoBindingSource.List.Clear();
            produtoSimilaresBindingSource.List.Clear();
            materiasPrimasBindingSource.List.Clear();
            dataGridProductSimilar.Rows.Clear();
            
            gridPPCentroTrabalho.Rows.Clear();
            gridPPEstacaoTrabalho.Rows.Clear();
            gridPPMaquina.Rows.Clear();
            gridRefCentroTrabalho.Rows.Clear();
            gridRefugo.Rows.Clear();

            chkEngPadrao.Checked = false;
            chkProducaoSequenciada.Checked = false;
            // Quantity per load defaults to 1, the same value Pesquisar falls back to when
            // dividing the cost.
            txtQtdePorCarga.Text = 1.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Duas));

            txtCustoPorProduto.Text = 0.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Zero));
        }

        /// <summary>
        /// Checks the fields in a fixed order and stops at the first failure, showing a warning and
        /// putting focus on that field. Cycle time, minimum lot, finished product and plan are only
        /// checked for being non-empty, and only the quantity per load is checked for being
        /// numeric.
        /// </summary>
        private bool ValidarDadosTela()
        {
            if (mskCiclo.Text == "")
            {
                MessageBox.Show("Tempo de produção válido deve ser informado!", "Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                mskCiclo.Focus();
                return false;
            }
            else if (txtLoteMinimo.Text == "")
            {
                MessageBox.Show("Um lote mínimo válido deve ser informado!", "Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtLoteMinimo.Focus();
                return false;
            }
            else if (!UtlValidacao.IsNumeric(this.txtQtdePorCarga.Text))
            {
                MessageBox.Show("Uma quantidade por carga válida deve ser informada!", "Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtQtdePorCarga.Focus();
                return false;
            }
            else if (txtCodigoPA.Text == "")
            {
                MessageBox.Show("Um produto acabado deve ser informado!", "Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtCodigoPA.Focus();
                return false;
            }
            else if (txtCodPlano.Text == "")
            {
                MessageBox.Show("Um plano de produção deve ser informado!", "Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtCodPlano.Focus();
                return false;
            }
            else return true;
        }

        /// <summary>
        /// Reloads the raw material from the code box instead of reusing the object found by
        /// ObterMateriaPrima, sets the typed quantity, and appends it to the work centre on the
        /// current row of gridMPCentroTrabalho. This assumes the grid rows are in the same order as
        /// CentrosTrabalho. Any failure, such as a bad number or no current row, ends in the
        /// warning message and nothing is added.
        /// </summary>
        private void AddMP()
        {
            try
            {
                ControladorCadMateriaPrima ctrl = new ControladorCadMateriaPrima();
                IMateriaPrima mp = ctrl.ObterMateriaPrima(txtCodigoMP.Text);

                mp.Quantidade = decimal.Parse(txtQuantidadeMP.Text);

                // Index 0 is treated as no component link, so only later entries set one.
                if (cbComponente.SelectedIndex > 0)
                {
                    mp.TipoComponenteVinculo = cbComponente.Text.Substring(0, cbComponente.Text.IndexOf(" | "));
                    // Takes the code between " | " and "-|-"; for "MP | 42-|-Farinha", " | " sits
                    // at 2, so the code starts at 5, "-|-" sits at 7, the length is 7 - 2 - 3 = 2,
                    // and the code is 42.
                    mp.CodigoVinculoComponente = long.Parse(cbComponente.Text.Substring(cbComponente.Text.IndexOf(" | ") + 3, (cbComponente.Text.IndexOf("-|-") - cbComponente.Text.IndexOf(" | ") - 3)));
                }

                this.EngProd.Plano.CentrosTrabalho[gridMPCentroTrabalho.CurrentRow.Index].MateriasPrimas.Add(mp);

                // Adding to a nested list does not refresh the bound grids by itself, so the
                // bindings are reset; false means only the values changed, not the list's layout.
                this.centrosTrabalhoBindingSource.ResetBindings(false);

                // The entry fields are cleared after a successful add so the next raw material can
                // be typed straight away.
                txtCodigoMP.Text = "";
                txtNomeMP.Text = "";
                cbUnidadeMP.DataSource = null;
                cbUnidadeMP.Items.Clear();
                txtQuantidadeMP.Text = 0.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Duas));

                txtCodigoMP.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ocorreu um problema ao adicionar a matéria prima! " + ex.Message, "Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Builds a labour entry from a clone of the item selected in cbMOComponente, so the object
        /// in the combo is not changed, fills in the operator, and appends it to the current work
        /// centre. Any failure goes to the warning message.
        /// </summary>
        private void AddMaoDeObra()
        {
            try
            {
                ControladorCadOperador ctrlOperador = new ControladorCadOperador();
                MaoDeObra mo = (MaoDeObra)UtlGeral.CriarClone(cbMOComponente.SelectedItem);

                Operador operador = ctrlOperador.ObterOperador(long.Parse(this.txtMOCodigoOperador.Text));
                mo.CodigoOperador = operador.Codigo;
                mo.NomeOperador = operador.Nome;
                // The hourly cost is the operator's CustoOperacional at the moment the entry is
                // added.
                mo.CustoHora = operador.CustoOperacional;


                // Labour cost is hourly cost times the worked time in hours; if HorasTrabalhadas
                // converts to 2 h 30 min, TotalHours is 2.5, so an hourly cost of 30 gives 75.
                mo.CustoMaoDeObra = mo.CustoHora * decimal.Parse(UtlFormatacao.ConverteParaTimeSpan(mo.HorasTrabalhadas).TotalHours.ToString());

                // The work centre is the one selected on the labour tab, where the combo was filled.
                this.EngProd.Plano.CentrosTrabalho[gridMOCentroTrabalho.CurrentRow.Index].MaoDeObras.Add(mo);


                // Refreshes the bound grids so the new labour entry appears.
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
        /// Any text that is not numeric, including an empty box, opens the search dialog; numeric
        /// text is looked up directly. The operator's fields are filled only when one was found.
        /// </summary>
        private void ObterOperador()
        {
            Operador operador = new Operador();
            ControladorCadOperador ctrl = new ControladorCadOperador();

            if (!UtlValidacao.IsNumeric(txtMOCodigoOperador.Text))
            {
                TelaConsultaCadastros tela = new TelaConsultaCadastros(EConsultaIndustria.Usuario, true);
                tela.ShowDialog();
                if (tela.CodigoSelecionado > 0)
                {
                    operador = ctrl.ObterOperador(tela.CodigoSelecionado);
                }
            }
            else
            {
                FiltrosConsulta filtroConsulta = new FiltrosConsulta();
                filtroConsulta.eConsulta = EConsultaIndustria.Usuario;
                filtroConsulta.Campo = "Código";
                filtroConsulta.Criterio = ECriterioConsulta.Igual;
                filtroConsulta.TipoDeDado = ETipoDeDado.Numerico;
                filtroConsulta.Condicao = txtMOCodigoOperador.Text;
                var retorno = new CtrlConsultaCadastros().Consultar(filtroConsulta);
                if (retorno.Count > 0)
                {
                    RetornoConsulta cadastros = retorno[0];
                    if(cadastros != null)
                        operador = ctrl.ObterOperador(long.Parse(cadastros.Codigo));
                }
            }

            // A code of 0 means no operator was loaded, either because the search was closed, the
            // query returned nothing, or the lookup returned an empty object, and the typed text
            // is left in place for correcting.
            if (operador.Codigo == 0)
            {
                MessageBox.Show("Operador inativo ou não encontrado! ", "Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtMOCodigoOperador.Focus();
            }
            else
            {
                txtMOCodigoOperador.Text = operador.Codigo.ToString();
                txtMONomeOperador.Text = operador.Nome;
            }
        }

        /// <summary>
        /// Asks for confirmation, then requires the permission screen to grant the delete before
        /// the record built from the screen is sent to controlador.Excluir. The returned message is
        /// always shown, with an information or warning icon according to Status, and the screen is
        /// cleared only on success.
        /// </summary>
        private void Excluir()
        {
            if (MessageBox.Show("Deseja Excluir o cadastro?", "Sabre Indústria", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                TelaSolicitacaoPermissao telaPermissao = new TelaSolicitacaoPermissao(UtlPermissao.Liberacoes, EPermissaoFuncionalidade.CadastrarEngenhariaProduto, EPermissaoLiberacao.Excluir, "Nome: " + txtNomePA.Text, "Cadastro Engenharia de Produto", true);
                if (telaPermissao.PermissaoConcedida)
                {
                    MessageBoxIcon icon;
                    Retorno retorno = controlador.Excluir(PreencherObjetoTela());
                    if (retorno.Status)
                        icon = MessageBoxIcon.Information;
                    else
                        icon = MessageBoxIcon.Warning;

                    MessageBox.Show(retorno.Mensagem, "Sabre Indústria", MessageBoxButtons.OK, icon);
                    if (retorno.Status)
                        LimparTela();
                }
            }
        }
        #endregion

        #region Eventos

        /// <summary>
        /// Closes the screen by disposing the form.
        /// </summary>
        private void btnSair_Click(object sender, System.EventArgs e)
        {
            base.Dispose();
        }

        private void TelaCadEngenhariaProduto_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter moves focus to the next control and Shift+Enter to the previous one.
            if (e.KeyCode == Keys.Return)
            {
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }
            // Escape works the other way round: back by default, forward with Shift.
            if (e.KeyCode == Keys.Escape)
            {
                this.SelectNextControl(this.ActiveControl, e.Shift, true, true, true);
            }
        }
        private void txtCodigoPA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)(Keys.Enter))
            {
                // Enter in the finished-product code box runs the lookup for it.
                ObterProdutoAcabado();
            }
        }

        private void txtCodPlano_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)(Keys.Enter))
            {
                // Enter runs the plan lookup, which does nothing once a saved record is loaded.
                ObterPlanoProducao();
            }
        }

        private void txtCodigoMP_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)(Keys.Enter))
            {
                // Enter runs the raw-material lookup, or opens the search dialog when the box is
                // empty.
                ObterMateriaPrima();
            }
        }

        private void txtCodigoProductSimilar_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter runs the lookup, marks the key as handled and enables the add button.
            if (e.KeyChar == (char)(Keys.Enter))
            {
                ObterProdutoSimilar();
                e.Handled = true;
                this.btnAddProdutoSimilar.Enabled = true;
            } 
            else if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
                this.btnAddProdutoSimilar.Enabled = false;
            }
        }

        private void btnAddMP_Click(object sender, System.EventArgs e)
        {
            // A non-empty name shows that a raw-material lookup found an item, so AddMP runs only
            // then.
            if (txtNomeMP.Text != "")
            {
                AddMP();
            }
        }
        #endregion
    }
}

/*
 * Handles the production order screen's events for recording progress entries, labour, pause and
 * resume, cancellation, label reprints and the order report. A right-click on one of the progress
 * grids stores the kind of component in the shared field eComp and shows contextMenuOP with only
 * its first item. That item's handler reads the current row of the grid that matches eComp into a
 * ProgressoProducao, opens TelaApontamento modally, then reloads the screen from txtCodigo. The
 * row-enter handlers fill the component combo boxes from ordemProducao.Plano.CentrosTrabalho at
 * the same row index, so grid rows must stay in the plan's order. Entry, pause/resume and cancel
 * all end with CarregarTela, so the form shows what the dialog or controller saved.
 */
using EtiquetaUtils.Model;
using SabreFramework.DominioProblema;
using SabreFramework.Utilitarios;
using ZennoVio.CIH_WinForms.Cadastros;
using ZennoVio.CIH_WinForms.Configurações;
using ZennoVio.CIH_WinForms.Consultas;
using ZennoVio.CIH_WinForms.Relatorios;
using ZennoVio.CIH_WinForms.Relatórios;
using ZennoVio.Controladores.Cadastros;
using ZennoVio.Controladores.Consultas;
using ZennoVio.Controladores.Movimentos;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.DominioProblema.Relatórios;
using ZennoVio.Utilitarios;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataGridView = System.Windows.Forms.DataGridView;
using DataGridViewCell = System.Windows.Forms.DataGridViewCell;
using TextBox = System.Windows.Forms.TextBox;
using Produto = EtiquetaUtils.Model.Produto;

using MessageBox = System.Windows.Forms.MessageBox;

namespace ZennoVio.CIH_WinForms.Movimentos
{
    public partial class TelaOrdemProducao : Form
    {


        #region Métodos

        /// <summary>
        /// On leaving the box, valid text is rewritten in N10 format with ten decimals and group
        /// separators, so "6.25" becomes "6.2500000000". TryParse with default number styles
        /// accepts those separators, so the rewritten text still parses. Invalid text is replaced
        /// by QuantidadeAtual and focus goes back to the box.
        /// </summary>
        private void txtQuantidadeCarga_Leave(object sender, EventArgs e)
        {
            if (decimal.TryParse(txtQuantidadeCarga.Text, out decimal quantidade))
            {
                txtQuantidadeCarga.Text = decimal.Parse(txtQuantidadeCarga.Text).ToString("N10");
            }
            else
            {
                MessageBox.Show("Quantidade inválida!", "Pelririo Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtQuantidadeCarga.Text = QuantidadeAtual.ToString("N10");
                txtQuantidadeCarga.Focus();
            }
        }

        private void btnAddApontamentoPA_Click(object sender, EventArgs e)
        {
            ManterApontamentoSaidaPA();
        }

        /// <summary>
        /// A double-click lays the alternative raw material grid and its label over the raw
        /// material grid. The Escape handler below hides them again.
        /// </summary>
        private void gridMPMateriaPrima_DoubleClick(object sender, EventArgs e)
        {
            gridMPMateriaPrimaAlternativa.BringToFront();
            lblMPAlternativa.BringToFront();
            gridMPMateriaPrimaAlternativa.Visible = true;
            lblMPAlternativa.Visible = true;
        }

        private void gridMPMateriaPrimaAlternativa_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Escape comes through KeyPress as character 27. Sending both controls back and hiding
            // them restores the raw material grid underneath.
            if (e.KeyChar == (char)Keys.Escape)//ESC
            {
                gridMPMateriaPrimaAlternativa.SendToBack();
                lblMPAlternativa.SendToBack();
                gridMPMateriaPrimaAlternativa.Visible = false;
                lblMPAlternativa.Visible = false;
            }
        }

        /// <summary>
        /// Rebuilds cbComponente for the entered work centre, which is found by its row index in
        /// the plan. Index 0 is the "Selecione..." placeholder, followed by the stations and then
        /// the machines. Each entry's text has the form "prefix | code-|-name", for example
        /// "Máquina | 12-|-Prensa".
        /// </summary>
        private void gridMPCentroTrabalho_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            cbComponente.Items.Clear();
            cbComponente.Items.Add("Selecione...");
            foreach (var estacaoTrabalho in ordemProducao.Plano.CentrosTrabalho[e.RowIndex].EstacoesTrabalho)
            {
                cbComponente.Items.Add("Estação Trabalho | " + estacaoTrabalho.Codigo.ToString() + "-|-" + estacaoTrabalho.Nome);
            }
            foreach (var maquina in ordemProducao.Plano.CentrosTrabalho[e.RowIndex].Maquinas)
            {
                cbComponente.Items.Add("Máquina | " + maquina.Codigo.ToString() + "-|-" + maquina.Nome);
            }
            cbComponente.SelectedIndex = 0;

            // The per-load button is enabled only when the order is sequenced and this centre is
            // Emandamento or Retomada. The non-short-circuit | evaluates both comparisons but
            // gives the same result as ||.
            btnApontarMPPorCarga.Enabled = ordemProducao.ProducaoSequenciada &&
                (ordemProducao.Plano.CentrosTrabalho[e.RowIndex].Status == EStatus.Emandamento | ordemProducao.Plano.CentrosTrabalho[e.RowIndex].Status == EStatus.Retomada);


        }
        /// <summary>
        /// Runs from contextMenuOP and trusts eComp as last set by a grid's right-click handler.
        /// Column 0 is the component code, column 1 the movement code (parsed as Int64) and column
        /// 2 the name. The status column differs by grid: 8 for centres and machines, 6 for
        /// stations and scrap, 5 for raw material and finished product. Any empty cell or
        /// non-numeric movement code throws here.
        /// </summary>
        private void cmItemLancarApontamento_Click(object sender, EventArgs e)
        {
            // Returns before any grid is read when ValidarOrdemEmAndamento reports false.
            if (!ValidarOrdemEmAndamento())
                return;

            ProgressoProducao progresso = new ProgressoProducao();
            switch (eComp)
            {
                case EComponenteProgresso.CentroTrabalho:
                    progresso.CodigoComponente = gridPPCentroTrabalho.CurrentRow.Cells[0].Value.ToString();
                    progresso.CodigoComponenteMov = Int64.Parse(gridPPCentroTrabalho.CurrentRow.Cells[1].Value.ToString());
                    progresso.NomeComponente = gridPPCentroTrabalho.CurrentRow.Cells[2].Value.ToString();
                    progresso.EComponente = EComponenteProgresso.CentroTrabalho;
                    progresso.StatusProgresso = ObterStatusPorNome(gridPPCentroTrabalho.CurrentRow.Cells[8].Value.ToString());
                    break;
                case EComponenteProgresso.EstacaoTrabalho:
                    progresso.CodigoComponente = gridPPEstacaoTrabalho.CurrentRow.Cells[0].Value.ToString();
                    progresso.CodigoComponenteMov = Int64.Parse(gridPPEstacaoTrabalho.CurrentRow.Cells[1].Value.ToString());
                    progresso.NomeComponente = gridPPEstacaoTrabalho.CurrentRow.Cells[2].Value.ToString();
                    progresso.EComponente = EComponenteProgresso.EstacaoTrabalho;
                    progresso.StatusProgresso = ObterStatusPorNome(gridPPEstacaoTrabalho.CurrentRow.Cells[6].Value.ToString());
                    break;
                case EComponenteProgresso.Maquina:
                    progresso.CodigoComponente = gridPPMaquina.CurrentRow.Cells[0].Value.ToString();
                    progresso.CodigoComponenteMov = Int64.Parse(gridPPMaquina.CurrentRow.Cells[1].Value.ToString());
                    progresso.NomeComponente = gridPPMaquina.CurrentRow.Cells[2].Value.ToString();
                    progresso.EComponente = EComponenteProgresso.Maquina;
                    progresso.StatusProgresso = ObterStatusPorNome(gridPPMaquina.CurrentRow.Cells[8].Value.ToString());
                    break;
                case EComponenteProgresso.MateriaPrima:
                    progresso.CodigoComponente = gridMPMateriaPrima.CurrentRow.Cells[0].Value.ToString();
                    progresso.CodigoComponenteMov = Int64.Parse(gridMPMateriaPrima.CurrentRow.Cells[1].Value.ToString());
                    progresso.NomeComponente = gridMPMateriaPrima.CurrentRow.Cells[2].Value.ToString();
                    progresso.EComponente = EComponenteProgresso.MateriaPrima;
                    progresso.StatusProgresso = ObterStatusPorNome(gridMPMateriaPrima.CurrentRow.Cells[5].Value.ToString());
                    progresso.Produto.Codigo = gridMPMateriaPrima.CurrentRow.Cells[0].Value.ToString();
                    // The quantity in column 3 is copied only when the logged user holds the
                    // EditarQuantidade permission for production entries. Without it,
                    // Produto.Quantidade is left as ProgressoProducao sets it.
                    if (ctrlPermissao.ValidarPermissao(UtlGeral.ObterUsuarioLogado().Codigo, EPermissaoFuncionalidade.APONTAMENTO_PRODUCAO, EPermissaoLiberacao.EditarQuantidade, false).Status)
                        progresso.Produto.Quantidade = decimal.Parse(gridMPMateriaPrima.CurrentRow.Cells[3].Value.ToString());
                    break;
                case EComponenteProgresso.ProdutoAcabado:
                    progresso.CodigoComponente = gridPIProdutoAcabado.CurrentRow.Cells[0].Value.ToString();
                    progresso.CodigoComponenteMov = Int64.Parse(gridPIProdutoAcabado.CurrentRow.Cells[1].Value.ToString());
                    progresso.NomeComponente = gridPIProdutoAcabado.CurrentRow.Cells[2].Value.ToString();
                    progresso.EComponente = EComponenteProgresso.ProdutoAcabado;
                    progresso.StatusProgresso = ObterStatusPorNome(gridPIProdutoAcabado.CurrentRow.Cells[5].Value.ToString());
                    progresso.Produto.Codigo = gridPIProdutoAcabado.CurrentRow.Cells[0].Value.ToString();
                    if (ctrlPermissao.ValidarPermissao(UtlGeral.ObterUsuarioLogado().Codigo, EPermissaoFuncionalidade.APONTAMENTO_PRODUCAO, EPermissaoLiberacao.EditarQuantidade, false).Status)
                        progresso.Produto.Quantidade = decimal.Parse(gridPIProdutoAcabado.CurrentRow.Cells[3].Value.ToString());
                    break;
                case EComponenteProgresso.Refugo:
                    progresso.CodigoComponente = gridRefugo.CurrentRow.Cells[0].Value.ToString();
                    progresso.CodigoComponenteMov = Int64.Parse(gridRefugo.CurrentRow.Cells[1].Value.ToString());
                    progresso.NomeComponente = gridRefugo.CurrentRow.Cells[2].Value.ToString();
                    progresso.EComponente = EComponenteProgresso.Refugo;
                    progresso.StatusProgresso = ObterStatusPorNome(gridRefugo.CurrentRow.Cells[6].Value.ToString());
                    progresso.Produto.Codigo = gridRefugo.CurrentRow.Cells[0].Value.ToString();

                    if (ctrlPermissao.ValidarPermissao(UtlGeral.ObterUsuarioLogado().Codigo, EPermissaoFuncionalidade.APONTAMENTO_PRODUCAO, EPermissaoLiberacao.EditarQuantidade, false).Status)
                        progresso.Produto.Quantidade = decimal.Parse(gridRefugo.CurrentRow.Cells[3].Value.ToString());
                    break;
                default:
                    // Any other eComp value, such as Nenhum, sends a null progress to
                    // TelaApontamento.
                    progresso = null;
                    break;

            }
            // The same constructor takes true plus a centre movement code in the per-load entry,
            // and a final true in pause/resume. Here all three are off.
            TelaApontamento telaApontamento = new TelaApontamento(controlador.ObterEnumeradorApontamento(eComp), ordemProducao, progresso, false, 0, false);

            telaApontamento.ShowDialog();
            // Reloading by the order code in txtCodigo refreshes every grid. long.Parse throws if
            // that box does not hold a whole number.
            CarregarTela(long.Parse(txtCodigo.Text));
        }
        /// <summary>
        /// Matching ignores case through ToLower, so "EmAndamento" becomes "emandamento" and gives
        /// Emandamento, as does "Em andamento". Any other text falls to Criado, for example
        /// "Pausada" or "Retomada". A null name throws.
        /// </summary>
        private EStatus ObterStatusPorNome(string nome)
        {
            switch (nome.ToLower())
            {
                case "criado":
                    return EStatus.Criado;
                case "emandamento":
                case "em andamento":
                    return EStatus.Emandamento;
                case "concluido":
                    return EStatus.Concluido;
                case "cancelado":
                    return EStatus.Cancelado;
                case "fechado":
                    return EStatus.Fechado;
                default:
                    return EStatus.Criado;
            }
        }
        /// <summary>
        /// Finds the operator in one of two ways. Non-numeric text opens the search screen. A
        /// number runs an exact-match query on "Código" and keeps only the first row. The operator
        /// is then loaded by code through ControladorCadOperador. The result is judged only by its
        /// Codigo: zero shows a warning and returns focus, while any other value writes both the
        /// code and the name back.
        /// </summary>
        private void ObterOperador()
        {
            Operador operador = new Operador();
            ControladorCadOperador controladorOperador = new ControladorCadOperador();

            if (!UtlValidacao.IsNumeric(txtMOCodigoOperador.Text))
            {
                TelaConsultaCadastros consulta = new TelaConsultaCadastros(EConsultaIndustria.Operador, true);
                consulta.ShowDialog();
                // A CodigoSelecionado of zero or less leaves the Operador created above untouched,
                // so the not-found warning follows.
                if (consulta.CodigoSelecionado > 0)
                {
                    operador = controladorOperador.ObterOperador(consulta.CodigoSelecionado);
                }
            }
            else
            {
                FiltrosConsulta filtros = new FiltrosConsulta();
                filtros.eConsulta = EConsultaIndustria.Operador;
                filtros.Campo = "Código";
                filtros.Criterio = ECriterioConsulta.Igual;
                filtros.TipoDeDado = ETipoDeDado.Inteiro;
                filtros.Condicao = txtMOCodigoOperador.Text;
                List<RetornoConsulta> retorno = new CtrlConsultaCadastros().Consultar(filtros);
                if (retorno.Count > 0)
                {
                    var resultado = retorno[0];
                    // A result row that is null is skipped the same way as an empty result list.
                    if (resultado != null)
                        operador = controladorOperador.ObterOperador(long.Parse(resultado.Codigo));
                }
            }
            if (operador.Codigo == 0) { MessageBox.Show("Operador inativo ou não encontrado! ", "Pelririo Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning); txtMOCodigoOperador.Focus(); }

            else
            {

                txtMOCodigoOperador.Text = operador.Codigo.ToString();
                txtMONomeOperador.Text = operador.Nome;
            }

        }

        /// <summary>
        /// Acts only when the controller says the product in column 3 of the current output row
        /// controls traceability. Otherwise nothing is shown. Label data is fetched by column 0 and
        /// the logged company, mapped into a single-item list and opened in the label preview
        /// dialog.
        /// </summary>
        private void ReimprimirEtiquetaRastreabilidade()
        {
            CtrlApontamentoProducao ctrlApontamento = new CtrlApontamentoProducao();

            if (ctrlApontamento.VerificarProdutoControlaRastreabilidade(gridSaidaPA.CurrentRow.Cells[3].Value.ToString()).Status)
            {
                DtoEtiquetaProdutoAcabado dto = ctrlApontamento.ObterDadosParaEtiqueta(gridSaidaPA.CurrentRow.Cells[0].Value.ToString(), UtlGeral.ObterCodigoEmpresaLogada());

                List<Produto> listaEtiquetas = new List<Produto>();
                Produto produto = new Produto();
                produto.IdProd = 0; //Id Produto
                produto.CodBarras = dto.CodBarras;
                // Descriptions are cut to 34 characters: a 40-character description keeps its
                // first 34, and one of exactly 34 is kept whole by Substring(0, 34).
                if(dto.Descricao.Length < 34)
                    produto.Descricao = dto.Descricao;
                else
                    produto.Descricao = dto.Descricao.Substring(0, 34);

                // The brand is cut the same way to at most 24 characters, so shorter brands stay
                // whole.
                produto.Marca = dto.Marca.Substring(0, dto.Marca.Length > 24 ? 24 : dto.Marca.Length);
                produto.Quantidade = dto.Quantidade;
                produto.NumeroOP = ordemProducao.Numero;
                produto.PesoBruto = dto.PesoBruto;
                produto.PesoLiquido = dto.PesoLiquido;
                produto.IdRastreabilidade = dto.IdRastreabilidade;
                produto.NumeroLote = dto.NumeroLote;
                produto.DataEmissao = dto.DataEmissao;
                listaEtiquetas.Add(produto);



                EtiquetaUtils.Preview view = new EtiquetaUtils.Preview(listaEtiquetas);
                view.ShowDialog();

            }
        }

        /// <summary>
        /// Does nothing unless the order is Emandamento, Pausada or Retomada. Emandamento requests
        /// Pausada; the other two request Retomada.
        /// </summary>
        private void PausarRetomarProducao()
        {
            if (ordemProducao.Status == EStatus.Emandamento | ordemProducao.Status == EStatus.Pausada | ordemProducao.Status == EStatus.Retomada)
            {
                // The status is kept before the dialog so the reload can show whether it changed.
                // When the reloaded status is the same, no message appears.
                EStatus statusAtual = ordemProducao.Status;
                ProgressoProducao progresso = new ProgressoProducao();
                progresso.StatusProgresso = ordemProducao.Status == EStatus.Emandamento ? EStatus.Pausada : EStatus.Retomada;
                // Nenhum with the order's own code and number makes the entry apply to the whole
                // order, not to one component.
                progresso.EComponente = EComponenteProgresso.Nenhum;
                progresso.CodigoComponente = ordemProducao.Codigo.ToString();
                progresso.CodigoComponenteMov = ordemProducao.Codigo;
                progresso.NomeComponente = ordemProducao.Numero;
                // The final true is the only difference from a component entry's call. It goes
                // with EComponenteProgresso.Nenhum.
                TelaApontamento telaApontamento = new TelaApontamento(controlador.ObterEnumeradorApontamento(progresso.EComponente), ordemProducao, progresso, false, 0, true);

                telaApontamento.ShowDialog();
                CarregarTela(long.Parse(txtCodigo.Text));
                if (statusAtual != ordemProducao.Status)
                    MessageBox.Show("Ordem de produção " + (ordemProducao.Status == EStatus.Pausada ? "Pausada" : "Retomada") + " com sucesso!", "Pelririo Indústria", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void CancelarOP()
        {
            // Cancelling needs two steps: the Yes answer, and PermissaoConcedida from the
            // permission screen for CancelarDocumento on ORDEM_PRODUCAO. A No answer or a denied
            // permission returns without calling the controller.
            if (MessageBox.Show("Deseja cancelar a Ordem de Produção?", "Pelririo Indústria", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                TelaSolicitacaoPermissao telaSolicitacaoPermissao = new TelaSolicitacaoPermissao(UtlPermissao.Liberacoes, EPermissaoFuncionalidade.ORDEM_PRODUCAO, EPermissaoLiberacao.CancelarDocumento, "Nome: " + txtNumeroOP.Text, "Ordem de Produção", true);
                if (!telaSolicitacaoPermissao.PermissaoConcedida)
                    return;

                Retorno retorno = controlador.CancelarOP(ordemProducao);
                MessageBoxIcon icone;

                // The controller's Retorno decides the icon only. Its message is shown either way,
                // and the screen reloads after a failure as well.
                if (retorno.Status)
                {
                    icone = MessageBoxIcon.Information;
                }
                else
                    icone = MessageBoxIcon.Error;

                MessageBox.Show(retorno.Mensagem, "Pelririo Indústria", MessageBoxButtons.OK, icone);

                CarregarTela(long.Parse(txtCodigo.Text));
            }
        }

        #endregion
        /// <summary>
        /// The ternary wraps the whole &amp;&amp; test, because &amp;&amp; binds tighter than ?:. A
        /// right-click on a current centre whose column 8 reads exactly "EmAndamento" or "Retomada"
        /// is then allowed only if the station's column 6 is not "Concluido". These text
        /// comparisons are case-sensitive, unlike ObterStatusPorNome. Status is read from
        /// CurrentRow, not from the row under the pointer.
        /// </summary>
        private void gridPPEstacaoTrabalho_MouseClick(object sender, MouseEventArgs e)
        {
            bool podeLancarApontamento = e.Button == MouseButtons.Right && new List<string> { "EmAndamento", "Retomada" }.Contains(gridPPCentroTrabalho.CurrentRow.Cells[8].Value.ToString()) ?
                                            gridPPEstacaoTrabalho.CurrentRow.Cells[6].Value.ToString() != "Concluido" : false;

            if (podeLancarApontamento)
            {
                eComp = EComponenteProgresso.EstacaoTrabalho;
                var hit = gridPPEstacaoTrabalho.HitTest(e.X, e.Y);
                // HitTest gives -1 for headers and empty space, so the menu opens only over a data
                // row. Item 0 is shown and item 1 hidden.
                if (hit.RowIndex >= 0)
                {
                    contextMenuOP.Items[0].Visible = true;
                    contextMenuOP.Items[0].Enabled = true;
                    contextMenuOP.Items[1].Visible = false;
                    contextMenuOP.Items[1].Enabled = false;
                    contextMenuOP.Show(gridPPEstacaoTrabalho, new Point(e.X, e.Y));
                }


            }
        }

        private void gridPPMaquina_MouseClick(object sender, MouseEventArgs e)
        {
            // eComp is set before any check, so even a left click on this grid changes what the
            // menu entry will read.
            eComp = EComponenteProgresso.Maquina;

            bool podeLancarApontamento = e.Button == MouseButtons.Right && new List<string> { "EmAndamento", "Retomada" }.Contains(gridPPCentroTrabalho.CurrentRow.Cells[8].Value.ToString()) ?
                                            gridPPMaquina.CurrentRow.Cells[8].Value.ToString() != "Concluido" : false;

            if (podeLancarApontamento)
            {

                var hit = gridPPMaquina.HitTest(e.X, e.Y);
                if (hit.RowIndex >= 0)
                {
                    contextMenuOP.Items[0].Visible = true;
                    contextMenuOP.Items[0].Enabled = true;
                    contextMenuOP.Items[1].Visible = false;
                    contextMenuOP.Items[1].Enabled = false;
                    contextMenuOP.Show(gridPPMaquina, new Point(e.X, e.Y));
                }
            }
        }

        private void gridMPMateriaPrima_MouseClick(object sender, MouseEventArgs e)
        {
            // Same rule as for stations, except that the raw material status sits in column 5.
            bool podeLancarApontamento = e.Button == MouseButtons.Right && new List<string> { "EmAndamento", "Retomada" }.Contains(gridPPCentroTrabalho.CurrentRow.Cells[8].Value.ToString()) ?
                                            gridMPMateriaPrima.CurrentRow.Cells[5].Value.ToString() != "Concluido" : false;

            if (podeLancarApontamento)
            {


                eComp = EComponenteProgresso.MateriaPrima;
                var hit = gridMPMateriaPrima.HitTest(e.X, e.Y);
                if (hit.RowIndex >= 0)
                {
                    contextMenuOP.Items[0].Visible = true;
                    contextMenuOP.Items[0].Enabled = true;
                    contextMenuOP.Items[1].Visible = false;
                    contextMenuOP.Items[1].Enabled = false;
                    contextMenuOP.Show(gridMPMateriaPrima, new Point(e.X, e.Y));
                }


            }
        }

        private void gridPPCentroTrabalho_MouseClick(object sender, MouseEventArgs e)
        {
            // For the centre grid, the test reads the combo box text "EM ANDAMENTO" or "RETOMADA"
            // instead of a row's status. There is no "Concluido" check.
            if (e.Button == MouseButtons.Right && (cbStatusOperacao.Text == "EM ANDAMENTO" | cbStatusOperacao.Text == "RETOMADA"))
            {
                eComp = EComponenteProgresso.CentroTrabalho;
                var hit = gridPPCentroTrabalho.HitTest(e.X, e.Y);
                if (hit.RowIndex >= 0)
                {
                    contextMenuOP.Items[0].Visible = true;
                    contextMenuOP.Items[0].Enabled = true;
                    contextMenuOP.Items[1].Visible = false;
                    contextMenuOP.Items[1].Enabled = false;
                    contextMenuOP.Show(gridPPCentroTrabalho, new Point(e.X, e.Y));
                }
            }

        }

        private void btnAddOperador_Click(object sender, EventArgs e)
        {
            // Labour is added only when a component is selected and both operator boxes hold text.
            // ObterOperador fills the name box after a successful lookup.
            if (cbMOComponente.SelectedIndex >= 0 && txtMOCodigoOperador.Text != "" && txtMONomeOperador.Text != "")
            {
                AddMaoDeObra();
            }
        }

        private void txtMOCodigoOperador_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter arrives as '\r' in KeyPress and starts the operator lookup.
            if (e.KeyChar == '\r')
            {
                ObterOperador();
            }
        }

        /// <summary>
        /// Rebuilds cbMOComponente with MaoDeObra items for the entered centre, in this order: the
        /// centre itself, its stations, then its machines. Each item carries its code, movement
        /// code, name and TempoProducao as worked hours. Selecting index 0 makes the centre the
        /// default target.
        /// </summary>
        private void gridMOCentroTrabalho_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (gridMOCentroTrabalho.CurrentRow == null)
                return;

            cbMOComponente.Items.Clear();
            MaoDeObra maoDeObra = new MaoDeObra();
            maoDeObra.TipoComponente = ETipoComponente.CentroTrabalho;
            maoDeObra.CodigoComponente = ordemProducao.Plano.CentrosTrabalho[e.RowIndex].Codigo;
            maoDeObra.CodigoCompMov = ordemProducao.Plano.CentrosTrabalho[e.RowIndex].CodigoNoMovimento;
            maoDeObra.NomeComponente = ordemProducao.Plano.CentrosTrabalho[e.RowIndex].Nome;
            maoDeObra.HorasTrabalhadas = ordemProducao.Plano.CentrosTrabalho[e.RowIndex].TempoProducao;
            cbMOComponente.Items.Add(maoDeObra);
            foreach (var estacaoTrabalho in ordemProducao.Plano.CentrosTrabalho[e.RowIndex].EstacoesTrabalho)
            {
                maoDeObra = new MaoDeObra();
                maoDeObra.TipoComponente = ETipoComponente.EstacaoTrabalho;
                maoDeObra.CodigoComponente = estacaoTrabalho.Codigo;
                maoDeObra.CodigoCompMov = estacaoTrabalho.CodigoNoMovimento;
                maoDeObra.NomeComponente = estacaoTrabalho.Nome;
                maoDeObra.HorasTrabalhadas = estacaoTrabalho.TempoProducao;
                cbMOComponente.Items.Add(maoDeObra);
            }
            foreach (var maquina in ordemProducao.Plano.CentrosTrabalho[e.RowIndex].Maquinas)
            {
                maoDeObra = new MaoDeObra();
                maoDeObra.TipoComponente = ETipoComponente.Maquina;
                maoDeObra.CodigoComponente = maquina.Codigo;
                maoDeObra.CodigoCompMov = maquina.CodigoNoMovimento;
                maoDeObra.NomeComponente = maquina.Nome;
                maoDeObra.HorasTrabalhadas = maquina.TempoProducao;
                cbMOComponente.Items.Add(maoDeObra);
            }
            cbMOComponente.SelectedIndex = 0;
        }

        private void gridMOMaoDeObra_KeyDown(object sender, KeyEventArgs e)
        {
            // The grids index straight into the plan lists by row, so this depends on the grid
            // rows keeping the same order as CentrosTrabalho and MaoDeObras. Delete removes the
            // current labour row; other keys do nothing.
            if (e.KeyCode != Keys.Delete || gridMOMaoDeObra.CurrentRow == null)
                return;
            // The row indexes of both grids select the centre and the labour item straight from
            // the plan's lists.
            IMaoDeObra mo = ordemProducao.Plano.CentrosTrabalho[gridMOCentroTrabalho.CurrentRow.Index].MaoDeObras[gridMOMaoDeObra.CurrentRow.Index];
            // Only items with a positive Codigo are deleted through the controller. All others are
            // just removed from the in-memory list.
            if (mo.Codigo > 0)
                controlador.ExcluirMaoDeObraOP(mo);
            ordemProducao.Plano.CentrosTrabalho[gridMOCentroTrabalho.CurrentRow.Index].MaoDeObras.Remove(mo);

            // ResetBindings(false) refreshes the bound values without rebuilding the schema, so
            // the labour grid drops the removed row.
            centrosTrabalhoBindingSource.ResetBindings(false);
        }

        private void txtQtdeTotal_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {

                // A quantity per load of zero or non-numeric text leaves the load box unchanged.
                if (UtlValidacao.IsNumeric(this.txtQtdeTotal.Text) && UtlValidacao.IsNumeric(txtQtdePorCarga.Text) && decimal.Parse(txtQtdePorCarga.Text) != 0)
                {
                    // The old load quantity is kept in QuantidadeAtual, the value the Leave
                    // handler restores when the box holds invalid text.
                    QuantidadeAtual = decimal.Parse(txtQuantidadeCarga.Text);
                    var total = decimal.Parse(this.txtQtdeTotal.Text);
                    var qtdePorCarga = decimal.Parse(this.txtQtdePorCarga.Text);
                    // The load count is total divided by quantity per load, shown with ten
                    // decimals; for example 250 over 40 gives 6.2500000000. A quantity per load of
                    // zero is passed over by the check above, as the division needs it.
                    this.txtQuantidadeCarga.Text = (total / qtdePorCarga).ToString("N10");
                    // The value passed on is re-parsed from the formatted text, so it carries at
                    // most ten decimals.
                    AtualizarValoresTela(decimal.Parse(txtQuantidadeCarga.Text));
                }
            }
        }
        private void btnApontarMPPorCarga_Click(object sender, EventArgs e)
        {
            if (!ValidarOrdemEmAndamento())
                return;
            // Unlike the context menu's raw material entry, this path never copies the quantity
            // from column 3, whatever the user's permissions.
            ProgressoProducao progresso = new ProgressoProducao();

            progresso.CodigoComponente = gridMPMateriaPrima.CurrentRow.Cells[0].Value.ToString();
            progresso.CodigoComponenteMov = Int64.Parse(gridMPMateriaPrima.CurrentRow.Cells[1].Value.ToString());
            progresso.NomeComponente = gridMPMateriaPrima.CurrentRow.Cells[2].Value.ToString();
            progresso.EComponente = EComponenteProgresso.MateriaPrima;
            progresso.StatusProgresso = ObterStatusPorNome(gridMPMateriaPrima.CurrentRow.Cells[5].Value.ToString());
            progresso.Produto.Codigo = gridMPMateriaPrima.CurrentRow.Cells[0].Value.ToString();
            // The work centre's movement code is passed with the flag true, which marks the entry
            // as made per load. Codes are read from the same columns as the context menu's entry.
            TelaApontamento telaApontamento = new TelaApontamento(controlador.ObterEnumeradorApontamento(EComponenteProgresso.MateriaPrima), ordemProducao, progresso, true, ordemProducao.Plano.CentrosTrabalho[gridMPCentroTrabalho.CurrentRow.Index].CodigoNoMovimento, false);

            telaApontamento.ShowDialog();
            CarregarTela(long.Parse(txtCodigo.Text));
        }

        private void gridPIProdutoAcabado_MouseClick(object sender, MouseEventArgs e)
        {
            // && evaluates left to right and stops early, so a left click reads no cells. The
            // finished product status is column 5; the centre status is column 8 of the centre
            // grid.
            if (e.Button == MouseButtons.Right && gridPIProdutoAcabado.CurrentRow.Cells[5].Value.ToString() != "Concluido" &&
                new List<string> { "EmAndamento", "Retomada" }.Contains(gridPPCentroTrabalho.CurrentRow.Cells[8].Value.ToString()))
            {
                eComp = EComponenteProgresso.ProdutoAcabado;
                var hit = gridPIProdutoAcabado.HitTest(e.X, e.Y);
                if (hit.RowIndex >= 0)
                {
                    contextMenuOP.Items[0].Visible = true;
                    contextMenuOP.Items[0].Enabled = true;
                    contextMenuOP.Items[1].Visible = false;
                    contextMenuOP.Items[1].Enabled = false;
                    contextMenuOP.Show(gridPIProdutoAcabado, new Point(e.X, e.Y));

                }
            }
        }

        private void gridRefugo_MouseClick(object sender, MouseEventArgs e)
        {
            // Any exception while reading the scrap or centre rows shows a warning with the
            // exception text instead of ending the handler. For example, a null CurrentRow raises
            // a NullReferenceException.
            try
            {
                if (e.Button == MouseButtons.Right && gridRefugo.CurrentRow.Cells[6].Value.ToString() != "Concluido" &&
                new List<string> { "EmAndamento", "Retomada" }.Contains(gridPPCentroTrabalho.CurrentRow.Cells[8].Value.ToString()))
                {
                    eComp = EComponenteProgresso.Refugo;
                    var hit = gridRefugo.HitTest(e.X, e.Y);
                    if (hit.RowIndex >= 0)
                    {
                        contextMenuOP.Items[0].Visible = true;
                        contextMenuOP.Items[0].Enabled = true;
                        contextMenuOP.Items[1].Visible = false;
                        contextMenuOP.Items[1].Enabled = false;
                        contextMenuOP.Show(gridRefugo, new Point(e.X, e.Y));

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Item não encontrado! "+ ex.Message, "Pelririo Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            // The report DTO is built first, including the layout question, and then handed to
            // ChamadorRelatorios.
            new ChamadorRelatorios().RelatorioMovimento(ObterRelatorioOP());
        }



        /// <summary>
        /// Builds the report data from the loaded order, the controller's output data and the
        /// totals boxes on screen. The user's answer picks the layout name: Yes gives the form for
        /// recording entries, No gives the plain order print.
        /// </summary>
        private DTORelatoriosMovimentos ObterRelatorioOP()
        {

            DTORelatoriosMovimentos dto = new DTORelatoriosMovimentos();
            dto.RelatorioPadrao = new RelatorioBase().ObtenhaDadosRelatorioPadrao();
            dto.OrdemDeProducao = ordemProducao;
            dto.DTOdadosSaidaPA = controlador.ObterDtoDadosSaidaPA(ordemProducao.Codigo, false);
            dto.OrdemDeProducao.ProdutoSimilar = ordemProducao.ProdutoSimilar;

            if (MessageBox.Show("Deseja Imprimir formulário para Apontamentos?", "Pelririo Indústria", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                dto.NomeRelatorio = "Ordem para Apontamento";
            else
                dto.NomeRelatorio = "Impressao Ordem Producao";

            // The space for entries is requested whichever layout was chosen.
            dto.EspacoApontamento = true;

            // Totals are parsed as double from the on-screen text, so each box must hold a number
            // in the current culture or a FormatException is thrown.
            dto.Totais.TotalCustoProducao = double.Parse(this.txtCustoTotalProducao.Text);
            dto.Totais.CustoPorProduto = double.Parse(this.txtCustoPorProduto.Text);
            dto.Totais.QuantidadeProduzida = double.Parse(this.txtQuantidadeTotalSaidaPA.Text);
            dto.Totais.Status = this.cbStatusOperacao.Text;

            // Decimal-place formats are passed in this order: quantity, currency, percentage.
            dto.CasasDecimais = new DTOCasasDecimais(
                UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Quantidade),
                UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Moeda),
                UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Percentual));

            return dto;
        }
    }
}

using System;
using System.Windows.Forms;
using SabreFramework.DominioProblema;
using SabreSuite.SabreAutomacao.PrototipoCriador.Interfaces.DominioProblema;
using ZennoVio.CIH_WinForms.Configurações;
using ZennoVio.CIH_WinForms.Consultas;
using ZennoVio.Controladores.Cadastros;
using ZennoVio.Controladores.Consultas;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using ZennoVio.Utilitarios;

namespace ZennoVio.CIH_WinForms.Cadastros
{
    /// <summary>
    /// Product engineering: a finished product made by a production plan, with what each work
    /// centre consumes (raw materials, intermediate products), loses (scrap) and employs (labour),
    /// and the products that can be made the same way (similar products).
    /// </summary>
    public partial class TelaCadEngenhariaProduto : Form
    {
        private EngenhariaProduto EngProd;
        private ControladorCadEngenhariaProduto controlador = new ControladorCadEngenhariaProduto();

        public TelaCadEngenhariaProduto()
        {
            InitializeComponent();
            LimparTela();
        }

        /// <summary>
        /// Validates the screen, asks for the Inserir (code "0") or Alterar permission, saves, shows
        /// the controller's message and, on success, loads the saved record again.
        /// </summary>
        private void SalvarCadastro(EngenhariaProduto engenharia)
        {
            if (!ValidarDadosTela())
                return;

            ETipoCRUD tipoCrud = txtCodigo.Text == "0" ? ETipoCRUD.Insert : ETipoCRUD.Update;
            TelaSolicitacaoPermissao telaPermissao = new TelaSolicitacaoPermissao(UtlPermissao.Liberacoes, EPermissaoFuncionalidade.CadastrarEngenhariaProduto, (tipoCrud == ETipoCRUD.Insert ? EPermissaoLiberacao.Inserir : EPermissaoLiberacao.Alterar), "Nome: " + txtNomePA.Text, "Cadastro Engenharia de Produto", true);
            if (!telaPermissao.PermissaoConcedida)
                return;

            Retorno retorno = controlador.Salvar(engenharia, tipoCrud);
            MessageBox.Show(retorno.Mensagem, "Sabre Indústria", MessageBoxButtons.OK, retorno.Status ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
            if (retorno.Status)
                Pesquisar(retorno.CodigoRegistro);
        }

        /// <summary>
        /// Copies the header fields into EngProd and returns it: the plan, the grids' items and the
        /// similar products already live in EngProd, so the screens opened from the grids and the
        /// save see the same objects the grids show.
        /// </summary>
        private EngenhariaProduto PreencherObjetoTela()
        {
            decimal valor;
            EngProd.Codigo = long.Parse(txtCodigo.Text);
            EngProd.LoteMinimo = decimal.TryParse(txtLoteMinimo.Text, out valor) ? valor : 0;
            EngProd.QuantidadePorCarga = decimal.TryParse(txtQtdePorCarga.Text, out valor) ? valor : 0;
            EngProd.TempoProducao = mskCiclo.Text;
            EngProd.EngenhariaPadrao = chkEngPadrao.Checked ? 1 : 0;
            EngProd.ProducaoSequenciada = chkProducaoSequenciada.Checked;

            // The unit chosen in the combo becomes the finished product's production unit.
            foreach (IUnidadeMedida um in new ControladorCadProdutoAcabado().ObterProdutoERPPorCodigo(EngProd.ProdutoAcabado.Codigo).Unidades)
            {
                if (cbUnidadesPA.Text == um.Codigo.ToString() + " | " + um.Nome + " - " + um.Sigla)
                    EngProd.ProdutoAcabado.UnidadeProducao = um;
            }
            return EngProd;
        }

        private void ObterProdutoAcabado()
        {
            ControladorCadProdutoAcabado controladorProdutoAcabado = new ControladorCadProdutoAcabado();
            ProdutoAcabado produto = new ProdutoAcabado();
            if (txtCodigoPA.Text == "")
            {
                TelaConsultaCadastros tela = new TelaConsultaCadastros(EConsultaIndustria.ProdutoAcabado, true);
                tela.ShowDialog();
                if (tela.CodigoSelecionadoS != "")
                    produto = controladorProdutoAcabado.ObterProdutoAcabado(tela.CodigoSelecionadoS);
            }
            else
            {
                RetornoConsulta cadastros = ConsultarPorCodigo(EConsultaIndustria.ProdutoAcabado, txtCodigoPA.Text);
                if (cadastros != null)
                    produto = controladorProdutoAcabado.ObterProdutoAcabado(cadastros.Codigo);
            }

            EngProd.ProdutoAcabado = produto;
            txtCodigoPA.Text = produto.Codigo.ToString();
            txtNomePA.Text = produto.Nome;

            var produtoERP = controladorProdutoAcabado.ObterProdutoERPPorCodigo(produto.Codigo);
            cbUnidadesPA.DataSource = PreencherComboUnidades(produtoERP.Unidades);
            cbUnidadesPA.SelectedIndex = cbUnidadesPA.FindString(produto.UnidadeProducao.Codigo.ToString() + " | " + produto.UnidadeProducao.Nome + " - " + produto.UnidadeProducao.Sigla);
        }

        /// <summary>Fills the similar-product entry; btnAddProdutoSimilar then adds it.</summary>
        private void ObterProdutoSimilar()
        {
            ControladorCadProdutoAcabado controladorProdutoAcabado = new ControladorCadProdutoAcabado();
            ProdutoAcabado produto = new ProdutoAcabado();
            if (txtCodigoProductSimilar.Text == "")
            {
                TelaConsultaCadastros tela = new TelaConsultaCadastros(EConsultaIndustria.ProdutoAcabado, true);
                tela.ShowDialog();
                if (tela.CodigoSelecionadoS != "")
                    produto = controladorProdutoAcabado.ObterProdutoAcabado(tela.CodigoSelecionadoS);
            }
            else
            {
                RetornoConsulta cadastros = ConsultarPorCodigo(EConsultaIndustria.ProdutoAcabado, txtCodigoProductSimilar.Text);
                if (cadastros != null)
                    produto = controladorProdutoAcabado.ObterProdutoAcabado(cadastros.Codigo);
            }

            txtCodigoProductSimilar.Text = produto.Codigo.ToString();
            txtNomeProductSimilar.Text = produto.Nome;

            var produtoERP = controladorProdutoAcabado.ObterProdutoERPPorCodigo(produto.Codigo);
            cbUnidadeSimilar.DataSource = PreencherComboUnidades(produtoERP.Unidades);
            cbUnidadeSimilar.SelectedIndex = cbUnidadeSimilar.FindString(produto.UnidadeProducao.Codigo.ToString() + " | " + produto.UnidadeProducao.Nome + " - " + produto.UnidadeProducao.Sigla);
        }

        private static RetornoConsulta ConsultarPorCodigo(EConsultaIndustria consulta, string codigo)
        {
            FiltrosConsulta filtroConsulta = new FiltrosConsulta();
            filtroConsulta.eConsulta = consulta;
            filtroConsulta.Campo = "Código";
            filtroConsulta.Criterio = ECriterioConsulta.Igual;
            filtroConsulta.TipoDeDado = ETipoDeDado.Inteiro;
            filtroConsulta.Condicao = codigo;
            var retorno = new CtrlConsultaCadastros().Consultar(filtroConsulta);
            return retorno.Count > 0 ? retorno[0] : null;
        }

        /// <summary>
        /// Points the detail sources at the lists of the current work centre, so the grids of
        /// stations, machines, raw materials, intermediate products, scrap and labour follow the
        /// centre grids (all on centrosTrabalhoBindingSource) in list order.
        /// </summary>
        private void SeguirCentroTrabalho(object sender, EventArgs e)
        {
            int posicao = centrosTrabalhoBindingSource.Position;
            ICentroTrabalho ct = posicao >= 0 && posicao < centrosTrabalhoBindingSource.Count ? centrosTrabalhoBindingSource[posicao] as ICentroTrabalho : null;
            Seguir(estacoesTrabalhoBindingSource, ct == null ? null : ct.EstacoesTrabalho, typeof(IEstacaoTrabalho));
            Seguir(maquinasBindingSource, ct == null ? null : ct.Maquinas, typeof(IMaquina));
            Seguir(materiasPrimasBindingSource, ct == null ? null : ct.MateriasPrimas, typeof(IMateriaPrima));
            Seguir(produtosIntermediariosBindingSource, ct == null ? null : ct.ProdutosIntermediarios, typeof(IProdutoAcabado));
            Seguir(refugosBindingSource, ct == null ? null : ct.Refugos, typeof(IRefugo));
            Seguir(maoDeObrasBindingSource, ct == null ? null : ct.MaoDeObras, typeof(IMaoDeObra));
        }

        private static void Seguir(BindingSource fonte, object lista, Type tipo)
        {
            fonte.DataSource = lista ?? tipo;
            // The lists are changed in place, so the same list is reset to show the change.
            fonte.ResetBindings(false);
        }
    }
}

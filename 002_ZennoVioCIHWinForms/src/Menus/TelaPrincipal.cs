/*
 * Builds the main window. InitializeComponent creates the toolbar with every entry disabled except
 * Exit. The constructor then reads the logged company and user from the session for the title and
 * the status bar. Finally ConfigurarEntradas enables five entries and wires each to a function
 * that creates its screen. A click runs that function and shows the result as a window owned by
 * the main one. The maintenance-posting entry first runs a modal query to pick the order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SabreComum.PrototipoCriador.Interfaces.DominioProblema;
using SabreFramework.DominioProblema.Constantes;
using SabreFramework.Seguranca.Contexto;
using ZennoVio.CIH_WinForms.Cadastros;
using ZennoVio.CIH_WinForms.Movimentos;
using ZennoVio.CIH_WinForms.Consultas;
using ZennoVio.CIH_WinForms.Properties;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.Utilitarios;

namespace ZennoVio.CIH_WinForms.Menus
{
    /// <summary>
    /// The main window: a toolbar with one entry per screen of the program and Exit, and the
    /// session's company and user in the status bar. An entry stays disabled until
    /// ConfigurarEntradas says which screen it opens.
    /// </summary>
    public class TelaPrincipal : Form
    {
        private ToolStrip barraFerramentas;
        private ToolStripButton btnTipoControle;
        private ToolStripButton btnResponsavelTecnico;
        private ToolStripButton btnEngenhariaProduto;
        private ToolStripButton btnOrdemProducao;
        private ToolStripButton btnApontamentoOM;
        private ToolStripButton btnSair;
        private StatusStrip barraStatus;
        private ToolStripStatusLabel lblEmpresa;
        private ToolStripStatusLabel lblUsuario;

        public TelaPrincipal()
        {
            InitializeComponent();

            // The session must hold a logged company and user; both are read without a null check.
            IEmpresa empresa = ContextoPrincipal.Principal.Sessao.ObtenhaItem<IEmpresa>(ConstantesSabre.ObtenhaInstancia().EmpresaLogada);
            Usuario usuario = UtlGeral.ObterUsuarioLogado();
            Text = "Sabre Indústria - " + empresa.Nome;
            lblEmpresa.Text = "Empresa: " + empresa.Codigo + " - " + empresa.Nome;
            lblUsuario.Text = "Usuário: " + usuario.Codigo + " - " + usuario.Nome;

            // Must follow InitializeComponent, because the buttons it wires exist only after that
            // call.
            ConfigurarEntradas();
        }

        /// <summary>Which screen each entry opens.</summary>
        private void ConfigurarEntradas()
        {
            Ligar(btnTipoControle, () => new TelaCadTipoControle());
            Ligar(btnResponsavelTecnico, () => new TelaCadResponsavelTecnico());
            Ligar(btnOrdemProducao, () => new TelaOrdemProducao());
            Ligar(btnEngenhariaProduto, () => new TelaCadEngenhariaProduto());
            Ligar(btnApontamentoOM, AbrirApontamentoOM);
        }

        /// <summary>Asks for the maintenance order; the posting screen opens for the order picked.</summary>
        private Form AbrirApontamentoOM()
        {
            long codigoOM;
            // The using block disposes the query after the selected code has been read from it.
            using (var consulta = new TelaConsultaMovimentos(EConsultaIndustria.OrdemManutencao))
            {
                consulta.ShowDialog(this);
                codigoOM = consulta.CodigoSelecionado;
            }
            // A code of zero or less opens nothing, because Ligar ignores null.
            return codigoOM > 0 ? new TelaApontamentoOM(ETipoApontamento.ApontamentoManutencao, codigoOM) : null;
        }

        /// <summary>Enables the entry; a click opens the screen the function returns (none when it returns null).</summary>
        private void Ligar(ToolStripItem entrada, Func<Form> abrirTela)
        {
            entrada.Enabled = true;
            // Each call adds one more handler. Calling Ligar twice for the same entry would open
            // two screens on every click.
            entrada.Click += (s, e) =>
            {
                Form tela = abrirTela();
                if (tela != null)
                    tela.Show(this);
            };
        }

        /// <summary>
        /// Entries start disabled, so only those passed to Ligar, plus Exit, can be clicked.
        /// </summary>
        private ToolStripButton CriarEntrada(string texto, Image imagem)
        {
            return new ToolStripButton(texto, imagem)
            {
                Enabled = false,
                DisplayStyle = ToolStripItemDisplayStyle.ImageAndText,
                TextImageRelation = TextImageRelation.ImageAboveText,
                ImageScaling = ToolStripItemImageScaling.None
            };
        }

        /// <summary>
        /// Exit is enabled here because Ligar does not wire it. The toolbar and status strip keep
        /// their default docking at the top and bottom.
        /// </summary>
        private void InitializeComponent()
        {
            btnTipoControle = CriarEntrada("Tipo de Controle", Resources.Monitor_Toolbar);
            btnResponsavelTecnico = CriarEntrada("Responsável Técnico", Resources.Monitor_Toolbar);
            btnEngenhariaProduto = CriarEntrada("Engenharia de Produto", Resources.Engenharia_toolBar52);
            btnOrdemProducao = CriarEntrada("Ordem de Produção", Resources.OrdemProducao_Toolbar52);
            btnApontamentoOM = CriarEntrada("Apontamento de OM", Resources.MRP_Toolbar52);
            btnSair = CriarEntrada("Sair", Resources.Sair2_Toolbar52);
            btnSair.Enabled = true;
            btnSair.Click += (s, e) => Close();

            barraFerramentas = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
            barraFerramentas.Items.AddRange(new ToolStripItem[]
            {
                btnTipoControle, btnResponsavelTecnico, btnEngenhariaProduto, btnOrdemProducao, btnApontamentoOM,
                new ToolStripSeparator(), btnSair
            });

            lblEmpresa = new ToolStripStatusLabel();
            lblUsuario = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleRight };
            barraStatus = new StatusStrip();
            barraStatus.Items.AddRange(new ToolStripItem[] { lblEmpresa, lblUsuario });

            ClientSize = new Size(900, 560);
            Controls.Add(barraFerramentas);
            Controls.Add(barraStatus);
            Icon = Resources.Icone_Logo;
            BackgroundImage = Resources.Logo;
            BackgroundImageLayout = ImageLayout.Center;
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}

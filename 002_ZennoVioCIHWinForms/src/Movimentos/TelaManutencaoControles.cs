/*
 * A dialog that edits the list of control types attached to one component of a production plan.
 * The public constructors hand the plan of an engineering or of a production order to the private
 * one. It searches every component yielded by Componentes for the one matching the screen type and
 * code, then binds that component's Controles list to the grid. ObterTipoControle must fill the
 * type name before Adicionar accepts a row. Adicionar and Remover change the same list and refresh
 * the binding. For an order, the list is passed to ControladorOrdemProducao.SalvarControles when
 * the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZennoVio.CIH_WinForms.Consultas;
using ZennoVio.Controladores.Consultas;
using ZennoVio.Controladores.Movimentos;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using ZennoVio.DominioProblema.Movimentos;

namespace ZennoVio.CIH_WinForms.Movimentos
{
    /// <summary>
    /// The controls attached to one component of a plan: each a control type of the Tipo de
    /// Controle register, marked when it must be posted before production starts. The list edited
    /// is the component's own, so it is stored with the record that holds the plan (the
    /// engineering, origin "EP", when it is saved; a production order, origin "OP").
    /// </summary>
    public class TelaManutencaoControles : Form
    {
        /// <summary>
        /// Taken from the matched component's Controles; stays null when no component matched.
        /// </summary>
        private readonly List<ControleComponente> controles;
        private readonly BindingSource controlesBindingSource = new BindingSource();

        /// <summary>A component of an engineering, found by its register code.</summary>
        public TelaManutencaoControles(string origem, ETipoTela eTipoTela, long codigo, EngenhariaProduto engenharia)
            : this(origem, eTipoTela, codigo, engenharia.Plano)
        {
        }

        /// <summary>A component of a production order (by movement code); its controls are stored with the order on closing.</summary>
        public TelaManutencaoControles(string origem, ETipoTela eTipoTela, long codigo, OrdemProducao ordem)
            : this(origem, eTipoTela, codigo, ordem.Plano)
        {
            // The private constructor has already run here, so a null list means no component was
            // found and nothing is saved on closing.
            if (controles != null)
                FormClosed += (s, e) => new ControladorOrdemProducao().SalvarControles(ordem.Codigo, codigo, controles);
        }

        /// <summary>
        /// Origin "EP" finds the component by its register code; any other origin by its movement
        /// code (CodigoNoMovimento / CodigoMPMov), the code an order's grids hold.
        /// </summary>
        private TelaManutencaoControles(string origem, ETipoTela eTipoTela, long codigo, IPlanoProducao plano)
        {
            InitializeComponent();
            // The Apontado column is shown for every origin except "EP".
            colApontado.Visible = origem != "EP";

            // An order's raw material, intermediate product and scrap are the engineering's kinds.
            ETipoTela tipo = eTipoTela == ETipoTela.ORDEMMP ? ETipoTela.MATERIAPRIMA : eTipoTela == ETipoTela.ORDEMPI ? ETipoTela.PRODUTOINTERMEDIARIO : eTipoTela == ETipoTela.ORDEMREFUGO ? ETipoTela.REFUGO : eTipoTela;
            // Takes the first match in Componentes order. For example, with ORDEMMP and code 15,
            // "OP" matches a raw material whose CodigoMPMov is 15, while "EP" compares the text
            // "15" with the register code.
            var componente = Componentes(plano).FirstOrDefault(c => c.Item1 == tipo && (origem == "EP" ? c.Item2 == codigo.ToString() : c.Item3 == codigo));
            if (componente == null)
            {
                lblComponente.Text = "Componente não encontrado: " + codigo;
                // With these off, Adicionar and Remover are never reached while the list is null,
                // and the grid stays empty.
                txtCodigoTipoControle.Enabled = btnAdicionar.Enabled = btnRemover.Enabled = false;
                return;
            }
            lblComponente.Text = componente.Item2 + " - " + componente.Item4;
            controles = componente.Item5.Controles;
            controlesBindingSource.DataSource = controles;
        }

        /// <summary>Every component of the plan: type, register code, movement code, name, component.</summary>
        private static IEnumerable<Tuple<ETipoTela, string, long, string, IComponenteComControles>> Componentes(IPlanoProducao plano)
        {
            foreach (ICentroTrabalho ct in plano.CentrosTrabalho)
            {
                // Order of yield: each centre, then its stations, machines, raw materials,
                // intermediate products and scrap.
                yield return Tuple.Create(ETipoTela.CENTRODETRABALHO, ct.Codigo.ToString(), ct.CodigoNoMovimento, ct.Nome, (IComponenteComControles)ct);
                foreach (IEstacaoTrabalho et in ct.EstacoesTrabalho)
                    yield return Tuple.Create(ETipoTela.ESTACAOTRABALHO, et.Codigo.ToString(), et.CodigoNoMovimento, et.Nome, (IComponenteComControles)et);
                foreach (IMaquina m in ct.Maquinas)
                    yield return Tuple.Create(ETipoTela.MAQUINA, m.Codigo.ToString(), m.CodigoNoMovimento, m.Nome, (IComponenteComControles)m);
                // Raw materials and intermediate products already hold their register code as
                // text, and raw materials take CodigoMPMov as their movement code.
                foreach (IMateriaPrima mp in ct.MateriasPrimas)
                    yield return Tuple.Create(ETipoTela.MATERIAPRIMA, mp.Codigo, mp.CodigoMPMov, mp.Nome, (IComponenteComControles)mp);
                foreach (IProdutoAcabado pi in ct.ProdutosIntermediarios)
                    yield return Tuple.Create(ETipoTela.PRODUTOINTERMEDIARIO, pi.Codigo, pi.CodigoNoMovimento, pi.Nome, (IComponenteComControles)pi);
                foreach (IRefugo r in ct.Refugos)
                    yield return Tuple.Create(ETipoTela.REFUGO, r.Codigo.ToString(), r.CodigoNoMovimento, r.Nome, (IComponenteComControles)r);
            }
        }

        /// <summary>An empty code opens the Tipo de Controle lookup; a typed code is looked up as an exact match.</summary>
        private void ObterTipoControle()
        {
            // Clearing the name first means a failed lookup leaves Adicionar refusing the code.
            txtNomeTipoControle.Text = "";
            if (txtCodigoTipoControle.Text == "")
            {
                TelaConsultaCadastros tela = new TelaConsultaCadastros(EConsultaIndustria.CadTipoControle, true);
                tela.ShowDialog();
                // A code above zero means a row was picked. Closing the lookup without picking
                // leaves both boxes empty.
                if (tela.CodigoSelecionado > 0)
                {
                    txtCodigoTipoControle.Text = tela.CodigoSelecionado.ToString();
                    txtNomeTipoControle.Text = tela.NomeSelecionado;
                }
                tela.Dispose();
                return;
            }

            // An exact integer match on the "Código" field. When there are several rows, the first
            // one's name is used.
            FiltrosConsulta filtro = new FiltrosConsulta();
            filtro.eConsulta = EConsultaIndustria.CadTipoControle;
            filtro.Campo = "Código";
            filtro.Criterio = ECriterioConsulta.Igual;
            filtro.TipoDeDado = ETipoDeDado.Inteiro;
            filtro.Condicao = txtCodigoTipoControle.Text;
            List<RetornoConsulta> retorno = new CtrlConsultaCadastros().Consultar(filtro);
            if (retorno.Count > 0)
                txtNomeTipoControle.Text = retorno[0].Nome;
            else
                MessageBox.Show("Tipo de controle não encontrado!", "Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void Adicionar()
        {
            // The name box is read-only and is filled only by a lookup, so an empty name means no
            // type has been found yet.
            if (txtNomeTipoControle.Text == "")
            {
                MessageBox.Show("Consulte um tipo de controle pressionando enter no campo código.", "Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            long codigo = long.Parse(txtCodigoTipoControle.Text);
            // A control type may appear only once per component, matched by its code.
            if (controles.Any(c => c.CodigoTipoControle == codigo))
            {
                MessageBox.Show("Tipo de controle já adicionado.", "Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            controles.Add(new ControleComponente { CodigoTipoControle = codigo, NomeTipoControle = txtNomeTipoControle.Text, ObrigatorioInicio = chkObrigatorioInicio.Checked });
            // The grid does not see changes made straight to the list, so the binding is reset to
            // redraw it.
            controlesBindingSource.ResetBindings(false);
            // Clears the inputs for the next entry and returns focus to the code box.
            txtCodigoTipoControle.Text = "";
            txtNomeTipoControle.Text = "";
            chkObrigatorioInicio.Checked = false;
            txtCodigoTipoControle.Focus();
        }

        private void Remover()
        {
            if (gridControles.CurrentRow == null)
                return;
            // The grid shows the list in its own order, so the current row index is the list
            // index.
            controles.RemoveAt(gridControles.CurrentRow.Index);
            controlesBindingSource.ResetBindings(false);
        }

        #region Designer

        private IContainer components = null;
        private Label lblComponente;
        private TextBox txtCodigoTipoControle;
        private TextBox txtNomeTipoControle;
        private CheckBox chkObrigatorioInicio;
        private Button btnAdicionar;
        private Button btnRemover;
        private Button btnSair;
        private DataGridView gridControles;
        private DataGridViewCheckBoxColumn colApontado;

        /// <summary>
        /// Disposes the container's components along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Enter in the code box runs the lookup, and Delete in the grid removes the current row.
        /// Sair is the CancelButton, so Esc closes the form, which for an order also triggers
        /// saving.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.SuspendLayout();
            Label titulo = new Label { AutoSize = true, Font = new Font("Tahoma", 15F), Location = new Point(9, 14), Text = "Controles do Componente" };
            Panel barra = new Panel { BackColor = Color.FromArgb(0, 174, 219), Dock = DockStyle.Top, Size = new Size(560, 8) };
            this.lblComponente = new Label { AutoSize = true, Location = new Point(12, 50), Name = "lblComponente" };
            this.txtCodigoTipoControle = new TextBox { BorderStyle = BorderStyle.FixedSingle, Location = new Point(12, 94), Name = "txtCodigoTipoControle", Size = new Size(70, 21), TabIndex = 0 };
            this.txtCodigoTipoControle.KeyPress += (s, e) => { if (e.KeyChar == (char)Keys.Enter) { e.Handled = true; ObterTipoControle(); } };
            this.txtNomeTipoControle = new TextBox { BorderStyle = BorderStyle.FixedSingle, Location = new Point(86, 94), Name = "txtNomeTipoControle", ReadOnly = true, Size = new Size(250, 21), TabStop = false };
            this.chkObrigatorioInicio = new CheckBox { AutoSize = true, Location = new Point(12, 122), Name = "chkObrigatorioInicio", TabIndex = 1, Text = "Obrigatório no início da produção" };
            this.btnAdicionar = new Button { Location = new Point(342, 92), Name = "btnAdicionar", Size = new Size(100, 26), TabIndex = 2, Text = "Adicionar" };
            this.btnAdicionar.Click += (s, e) => Adicionar();
            this.btnRemover = new Button { Location = new Point(446, 92), Name = "btnRemover", Size = new Size(100, 26), TabIndex = 3, Text = "Remover" };
            this.btnRemover.Click += (s, e) => Remover();
            this.colApontado = new DataGridViewCheckBoxColumn { DataPropertyName = "Apontado", HeaderText = "Apontado", Width = 70 };
            this.gridControles = new DataGridView
            {
                AllowUserToAddRows = false, AllowUserToDeleteRows = false, AutoGenerateColumns = false, BackgroundColor = Color.White,
                Location = new Point(12, 150), MultiSelect = false, Name = "gridControles", ReadOnly = true, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, Size = new Size(534, 220), DataSource = controlesBindingSource
            };
            this.gridControles.Columns.AddRange(new DataGridViewColumn[] {
                new DataGridViewTextBoxColumn { DataPropertyName = "CodigoTipoControle", HeaderText = "Código", Width = 60 },
                new DataGridViewTextBoxColumn { DataPropertyName = "NomeTipoControle", HeaderText = "Tipo de Controle", Width = 250 },
                new DataGridViewCheckBoxColumn { DataPropertyName = "ObrigatorioInicio", HeaderText = "Obrigatório no início", Width = 120 },
                this.colApontado });
            this.gridControles.KeyDown += (s, e) => { if (e.KeyCode == Keys.Delete) Remover(); };
            this.btnSair = new Button { BackColor = Color.FromArgb(0, 174, 219), FlatStyle = FlatStyle.Flat, ForeColor = Color.White, Location = new Point(476, 380), Name = "btnSair", Size = new Size(70, 40), TabStop = false, Text = "Sair" };
            this.btnSair.Click += (s, e) => Close();
            this.Controls.AddRange(new Control[] { barra, titulo, this.lblComponente, new Label { AutoSize = true, Location = new Point(12, 76), Text = "Tipo de Controle" },
                this.txtCodigoTipoControle, this.txtNomeTipoControle, this.chkObrigatorioInicio, this.btnAdicionar, this.btnRemover, this.gridControles, this.btnSair });
            this.BackColor = Color.White;
            this.ClientSize = new Size(560, 430);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.CancelButton = this.btnSair;
            this.Name = "TelaManutencaoControles";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Controles do Componente";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

/*
 * A subclass supplies the search function and the record kind. This form turns the chosen field,
 * criterion and text into a FiltrosConsulta, runs the function and fills the grid with code and
 * name. One search runs from the constructor with the defaults (Nome, "Começando com", empty
 * text). Later searches run on Pesquisar or on Enter in the text box. Picking a row fills the
 * three selection properties.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.CIH_WinForms.Consultas
{
    /// <summary>
    /// The lookup window the screens open: it searches one kind of record by "Código" or name, lists
    /// code and name, and on a pick sets CodigoSelecionado, CodigoSelecionadoS and NomeSelecionado.
    /// Closed without a pick, the code is 0 and the texts are empty.
    /// </summary>
    public class TelaConsultaRegistros : Form
    {
        private readonly EConsultaIndustria consulta;
        /// <summary>
        /// Called on every search with the filters read from the controls. The list it returns
        /// replaces the grid rows.
        /// </summary>
        private readonly Func<FiltrosConsulta, List<RetornoConsulta>> consultar;

        private ComboBox cbCampo;
        private ComboBox cbCriterio;
        private TextBox txtCondicao;
        private Button btnPesquisar;
        private DataGridView gridResultados;
        private Button btnSelecionar;
        private Button btnCancelar;

        protected TelaConsultaRegistros(EConsultaIndustria consulta, Func<FiltrosConsulta, List<RetornoConsulta>> consultar, string titulo)
        {
            this.consulta = consulta;
            this.consultar = consultar;
            InitializeComponent();
            Text = titulo;
            Pesquisar();
        }

        public long CodigoSelecionado { get; private set; }
        public string CodigoSelecionadoS { get; private set; } = "";
        public string NomeSelecionado { get; private set; } = "";

        private void Pesquisar()
        {
            // Index 0 of each combo ("Código", "Começando com") maps to Inteiro and comecando_com,
            // and any other pick maps to String and Igual. With the defaults the filter is a
            // String search with comecando_com.
            var filtros = new FiltrosConsulta
            {
                eConsulta = consulta,
                Campo = cbCampo.Text,
                Criterio = cbCriterio.SelectedIndex == 0 ? ECriterioConsulta.comecando_com : ECriterioConsulta.Igual,
                TipoDeDado = cbCampo.SelectedIndex == 0 ? ETipoDeDado.Inteiro : ETipoDeDado.String,
                Condicao = txtCondicao.Text
            };
            // Clearing first makes each search replace the previous list instead of adding to it.
            gridResultados.Rows.Clear();
            foreach (RetornoConsulta registro in consultar(filtros))
                gridResultados.Rows.Add(registro.Codigo, registro.Nome);
            // The first record found is the one Enter or Selecionar picks.
            if (gridResultados.Rows.Count > 0)
                gridResultados.CurrentCell = gridResultados.Rows[0].Cells[0];
        }

        private void Selecionar()
        {
            // With an empty list there is no current row, so nothing is picked and the window
            // stays open.
            if (gridResultados.CurrentRow == null)
                return;
            CodigoSelecionadoS = Convert.ToString(gridResultados.CurrentRow.Cells[0].Value);
            NomeSelecionado = Convert.ToString(gridResultados.CurrentRow.Cells[1].Value);
            long codigo;
            // A code that is not a whole number, e.g. "A12", leaves CodigoSelecionado at 0 while
            // CodigoSelecionadoS keeps "A12".
            CodigoSelecionado = long.TryParse(CodigoSelecionadoS, out codigo) ? codigo : 0;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void txtCondicao_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Pesquisar();
                // Consumes the Enter so it goes no further as a key press in the text box.
                e.SuppressKeyPress = true;
            }
        }

        private void gridResultados_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Selecionar();
                // Marks the Enter as handled so the grid does not also apply its own Enter key
                // handling.
                e.Handled = true;
            }
        }

        /// <summary>
        /// There is no AcceptButton, so Enter in the text box searches rather than picks. The
        /// double-click handler skips the header row, whose RowIndex is -1.
        /// </summary>
        private void InitializeComponent()
        {
            cbCampo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 12), Width = 100 };
            cbCampo.Items.AddRange(new object[] { "Código", "Nome" });
            cbCampo.SelectedIndex = 1;
            cbCriterio = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(118, 12), Width = 120 };
            cbCriterio.Items.AddRange(new object[] { "Começando com", "Igual" });
            cbCriterio.SelectedIndex = 0;
            txtCondicao = new TextBox { Location = new Point(244, 12), Width = 220 };
            txtCondicao.KeyDown += txtCondicao_KeyDown;
            btnPesquisar = new Button { Text = "Pesquisar", Location = new Point(470, 10), Width = 90 };
            btnPesquisar.Click += (s, e) => Pesquisar();

            gridResultados = new DataGridView
            {
                Location = new Point(12, 44),
                Size = new Size(548, 260),
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                MultiSelect = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
            gridResultados.Columns.Add("Codigo", "Código");
            gridResultados.Columns.Add("Nome", "Nome");
            gridResultados.Columns[0].Width = 100;
            gridResultados.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            gridResultados.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Selecionar(); };
            gridResultados.KeyDown += gridResultados_KeyDown;

            btnSelecionar = new Button { Text = "Selecionar", Location = new Point(374, 312), Width = 90 };
            btnSelecionar.Click += (s, e) => Selecionar();
            btnCancelar = new Button { Text = "Cancelar", Location = new Point(470, 312), Width = 90, DialogResult = DialogResult.Cancel };

            ClientSize = new Size(572, 346);
            Controls.AddRange(new Control[] { cbCampo, cbCriterio, txtCondicao, btnPesquisar, gridResultados, btnSelecionar, btnCancelar });
            CancelButton = btnCancelar;
            ActiveControl = txtCondicao;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}

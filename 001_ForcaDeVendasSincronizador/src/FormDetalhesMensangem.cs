/*
 * Read-only detail window for one import log entry: the constructor stores the given item, and the
 * Load handler copies its date and time, status and details into the form's text boxes.
 */
using System;
using System.Windows.Forms;
using MetroFramework.Forms;
using SabreFramework.DataAccess;

namespace ForcaDeVendas.Sincronizador
{
    public partial class FormDetalhesMensangem : MetroForm
    {
        Uteis.ItemImportacao itemImportacao;
        public FormDetalhesMensangem(Uteis.ItemImportacao itemImportacao)
        {
            InitializeComponent();
            this.itemImportacao = itemImportacao;
        }

        private void FormDetalhesMensangem_Load(object sender, EventArgs e)
        {
            txtData.Text = itemImportacao.DataHora.ToString();
            txtStatus.Text = itemImportacao.Status;
            txtMensagem.Text = itemImportacao.Detalhes;

        }
    }
}

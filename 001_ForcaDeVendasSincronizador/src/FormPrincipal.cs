/*
 * On load, the window reads the synchronizer settings or saves defaults, sets the timer from the
 * interval in seconds, imports once and starts the timer. Each tick stops the timer, imports
 * through the shared agent, reloads the log grid and restarts the timer. Each grid row keeps its
 * log item so the details dialog can show it.
 */
using System;
using System.Windows.Forms;
using MetroFramework.Forms;
using ForcaDeVendas.Sincronizador.Uteis;

namespace ForcaDeVendas.Sincronizador
{
    /// <summary>
    /// The synchronizer's window: imports the pending device files at start and then on a timer,
    /// and shows the import log, newest first.
    /// </summary>
    public partial class FormPrincipal : MetroForm
    {
        private readonly AgenteInsercaoDados agente = new AgenteInsercaoDados();

        public FormPrincipal()
        {
            InitializeComponent();
        }

        /// <summary>Settings missing on the first start are saved with their defaults.</summary>
        private void FormPrincipal_Load(object sender, EventArgs e)
        {
            var utilitarioConfiguracoes = new UtilititarioConfiguracoesSincronizador();
            var configuracoes = utilitarioConfiguracoes.ObtenhaConfiguracoesSincronizador();
            if (configuracoes == null)
            {
                configuracoes = new ConfiguracoesSincronizador();
                utilitarioConfiguracoes.SalvarConfiguracao(configuracoes);
            }
            // A setting of 30 gives 30000 ms. The Windows Forms timer rejects an interval below 1,
            // so a zero setting throws here.
            timerSincronizacao.Interval = configuracoes.IntervaloSegundos * 1000;
            // The first import runs straight away instead of waiting a full interval.
            Sincronizar();
            timerSincronizacao.Start();
        }

        private void timerSincronizacao_Tick(object sender, EventArgs e)
        {
            // Restarting after the import makes the next interval count from the end of the
            // import, not from the previous tick.
            timerSincronizacao.Stop();
            Sincronizar();
            timerSincronizacao.Start();
        }

        private void Sincronizar()
        {
            agente.StartInsert();
            AtualizarLog();
        }

        private void AtualizarLog()
        {
            // The grid is cleared first and rebuilt each time, so with no log it stays empty.
            gridLog.Rows.Clear();
            var log = new UtilitarioLogXml().ObtenhaLogImportacoes();
            if (log == null)
                return;
            foreach (var item in log.ItemImportacao)
            {
                int linha = gridLog.Rows.Add(item.DataHora, item.Status, item.Detalhes);
                // AbrirDetalhes later casts this Tag back to ItemImportacao.
                gridLog.Rows[linha].Tag = item;
            }
        }

        private void gridLog_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the header, which carries no item.
            if (e.RowIndex >= 0)
                AbrirDetalhes(gridLog.Rows[e.RowIndex]);
        }

        private void gridLog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && gridLog.CurrentRow != null)
            {
                // Marked as handled so the grid does not also move to the next row on Enter.
                e.Handled = true;
                AbrirDetalhes(gridLog.CurrentRow);
            }
        }

        private void AbrirDetalhes(DataGridViewRow linha)
        {
            using (var detalhes = new FormDetalhesMensangem((ItemImportacao)linha.Tag))
                detalhes.ShowDialog(this);
        }
    }
}

/*
 * Works as a gate that the caller builds and then reads: after construction, PermissaoConcedida is
 * final, because any dialog has already been shown and closed. There are three outcomes. If the
 * release is already held, no controls are built. If asking is not allowed, only a warning is
 * shown. Otherwise the window is built and shown modally. The two readonly fields carry the
 * feature and release pair from the constructor to the confirm handler, which checks the typed
 * user against that same pair.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SabreFramework.DominioProblema;
using ZennoVio.Controladores.Configuracoes;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.CIH_WinForms.Configurações
{
    /// <summary>
    /// Decides, while it is being constructed, whether an action may go on: at once when the
    /// releases given hold the pair; otherwise, when asking is allowed, this window asks for the
    /// code and password of a user who holds it. PermissaoConcedida holds the answer.
    /// </summary>
    public class TelaSolicitacaoPermissao : Form
    {
        /// <summary>
        /// Kept so btnConfirmar_Click can ask Autorizar about the same pair that was checked for
        /// the logged user.
        /// </summary>
        private readonly EPermissaoFuncionalidade funcionalidade;
        private readonly EPermissaoLiberacao liberacao;

        private Label lblDetalhe;
        private Label lblLiberacao;
        private Label lblUsuario;
        private TextBox txtCodigoUsuario;
        private Label lblSenha;
        private TextBox txtSenha;
        private Button btnConfirmar;
        private Button btnCancelar;

        /// <param name="liberacoes">The logged user's releases (UtlPermissao.Liberacoes).</param>
        /// <param name="detalhe">What the action is about, shown in the request (e.g. "Nome: ...").</param>
        /// <param name="titulo">The asking screen's title.</param>
        /// <param name="solicitarLiberacao">Whether another user may be asked when the logged one lacks the release.</param>
        public TelaSolicitacaoPermissao(List<LiberacaoUsuario> liberacoes, EPermissaoFuncionalidade funcionalidade, EPermissaoLiberacao liberacao,
            string detalhe, string titulo, bool solicitarLiberacao)
        {
            this.funcionalidade = funcionalidade;
            this.liberacao = liberacao;

            // This check runs before InitializeComponent, so a user who already holds the pair
            // never sees a window and the controls stay null.
            if (ControladorPermissao.PossuiLiberacao(liberacoes, funcionalidade, liberacao))
            {
                PermissaoConcedida = true;
                return;
            }
            // PermissaoConcedida keeps its default false here, so the caller must read the warning
            // as a refusal.
            if (!solicitarLiberacao)
            {
                MessageBox.Show("Usuário sem liberação para esta operação!", titulo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The controls must exist before their texts are set below. ShowDialog blocks inside
            // the constructor until the window closes.
            InitializeComponent();
            Text = titulo + " - Solicitação de Permissão";
            lblDetalhe.Text = detalhe;
            lblLiberacao.Text = "Liberação necessária: " + funcionalidade + " / " + liberacao;
            ShowDialog();
        }

        public bool PermissaoConcedida { get; private set; }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            long codigoUsuario;
            // An empty or non-numeric code stops here, before any check against the stored users.
            if (!long.TryParse(txtCodigoUsuario.Text, out codigoUsuario))
            {
                MessageBox.Show("Informe o código do usuário!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtCodigoUsuario.Focus();
                return;
            }

            Retorno retorno = new ControladorPermissao().Autorizar(codigoUsuario, txtSenha.Text, funcionalidade, liberacao);
            if (retorno.Status)
            {
                PermissaoConcedida = true;
                // Setting DialogResult on a modal form ends ShowDialog, so control goes back to
                // the constructor with the answer true.
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            MessageBox.Show(retorno.Mensagem, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // On refusal the window stays open and only the password is cleared, so the same code
            // can be retried.
            txtSenha.Text = "";
            txtSenha.Focus();
        }

        /// <summary>
        /// Cancelar is also the CancelButton, so Esc closes the window with PermissaoConcedida
        /// still false. Enter triggers Confirmar through AcceptButton.
        /// </summary>
        private void InitializeComponent()
        {
            lblDetalhe = new Label { Location = new Point(12, 12), Size = new Size(336, 20) };
            lblLiberacao = new Label { Location = new Point(12, 36), Size = new Size(336, 20) };
            lblUsuario = new Label { Text = "Usuário (código)", Location = new Point(12, 68), Size = new Size(120, 20) };
            txtCodigoUsuario = new TextBox { Location = new Point(140, 66), Width = 100 };
            lblSenha = new Label { Text = "Senha", Location = new Point(12, 98), Size = new Size(120, 20) };
            txtSenha = new TextBox { Location = new Point(140, 96), Width = 208, PasswordChar = '*' };
            btnConfirmar = new Button { Text = "Confirmar", Location = new Point(172, 132), Width = 85 };
            btnConfirmar.Click += btnConfirmar_Click;
            btnCancelar = new Button { Text = "Cancelar", Location = new Point(263, 132), Width = 85, DialogResult = DialogResult.Cancel };

            ClientSize = new Size(360, 168);
            Controls.AddRange(new Control[] { lblDetalhe, lblLiberacao, lblUsuario, txtCodigoUsuario, lblSenha, txtSenha, btnConfirmar, btnCancelar });
            AcceptButton = btnConfirmar;
            CancelButton = btnCancelar;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}

/*
 * Drives two registration screens, control types and technical responsibles, through their
 * function keys and buttons on the sample store, and checks the stored records after each action.
 * F1 opens the record lookup, answered by a handler queued on dialogos beforehand; F6 saves, F4
 * deletes, F3 clears and F10 closes. Each class builds its screen in a field initializer, so every
 * test starts with a fresh screen. The stored record is read back by code to see what actually
 * reached the store. The control-type tests also log in as an operator to check the permission
 * request raised when a change needs a release the user lacks.
 */
using System.Linq;
using System.Windows.Forms;
using SabreFramework.DataAccess;
using Xunit;
using ZennoVio.CIH_WinForms.Cadastros;
using ZennoVio.CIH_WinForms.Configurações;
using ZennoVio.CIH_WinForms.Consultas;
using ZennoVio.DominioProblema.Entidades;

namespace Tests.Industria
{
    public class TipoControleTests : AmbienteIndustria
    {
        private readonly TelaCadTipoControle tela = new TelaCadTipoControle();
        private TextBox Codigo { get { return Campo<TextBox>(tela, "txtCodigo"); } }
        private TextBox Nome { get { return Campo<TextBox>(tela, "txtTipoControle"); } }

        /// <summary>
        /// Gives null when no record has that code, so a deletion shows as Gravado(n) being null.
        /// </summary>
        private static string Gravado(long codigo)
        {
            var registro = new ColecaoDocumentos<TipoControle>().ObterPorCodigo(codigo);
            return registro == null ? null : registro.Nome;
        }

        [Fact]
        public void F1_acha_pela_consulta_e_F6_altera_e_insere()
        {
            tela.Show();
            dialogos.Janela<TelaConsultaCadastros>(t => Escolher(t, "controle vis"));
            Tecla(tela, Keys.F1);
            Assert.Equal("2", Codigo.Text);
            Assert.Equal("Controle Visual", Nome.Text);

            Nome.Text = "Controle Visual Final";
            Tecla(tela, Keys.F6);
            // After an update the code box goes back to "0", which the next F6 treats as a new
            // record; that one is stored under code 4.
            Assert.Equal("Controle Visual Final", Gravado(2));
            Assert.Equal("0", Codigo.Text);

            Nome.Text = "Controle de Rugosidade";
            Tecla(tela, Keys.F6);
            Assert.Equal("Controle de Rugosidade", Gravado(4));
            Assert.Equal(new[] { "Tipo de Controle salvo com sucesso!", "Tipo de Controle salvo com sucesso!" }, dialogos.Mensagens);
        }

        [Fact]
        public void F4_exclui_F3_limpa_e_F10_fecha()
        {
            tela.Show();
            dialogos.Janela<TelaConsultaCadastros>(t => Escolher(t, "Controle Dim"));
            Tecla(tela, Keys.F1);
            Tecla(tela, Keys.F4);
            Assert.Null(Gravado(1));
            Assert.Equal("0", Codigo.Text);
            Assert.Equal("Tipo de Controle excluído com sucesso!", dialogos.Mensagens.Single());

            Nome.Text = "rascunho";
            Tecla(tela, Keys.F3);
            Assert.Equal("", Nome.Text);
            // F10 closes the form, and closing a form opened with Show also disposes it, which is
            // what IsDisposed checks.
            Tecla(tela, Keys.F10);
            Assert.True(tela.IsDisposed);
        }

        [Fact]
        public void Usuario_sem_liberacao_pede_a_senha_de_outro_e_nada_grava_se_recusado()
        {
            // Entrar switches the logged-in user before the screen opens, so every save below runs
            // under the operator's releases.
            Entrar(Operador);
            tela.Show();
            dialogos.Janela<TelaConsultaCadastros>(t => Escolher(t, "Controle Vis"));
            Tecla(tela, Keys.F1);
            Nome.Text = "Alterado sem liberação";

            // The operator may insert but not change: the request asks for another user.
            dialogos.Janela<TelaSolicitacaoPermissao>(t => Autorizar(t, Administrador, "errada"))
                    .Janela<TelaSolicitacaoPermissao>(t => Clicar(Campo<Button>(t, "btnCancelar")));
            Tecla(tela, Keys.F6);
            Assert.Equal("Controle Visual", Gravado(2));
            Assert.Equal("Alterado sem liberação", Nome.Text);
            Assert.Equal("Usuário ou senha inválidos!", dialogos.Mensagens.Single());

            // Another user who lacks the release cannot grant it either.
            dialogos.Janela<TelaSolicitacaoPermissao>(t => Autorizar(t, Operador, "1234"))
                    .Janela<TelaSolicitacaoPermissao>(t => Autorizar(t, Administrador, "admin"));
            Tecla(tela, Keys.F6);
            Assert.Equal("Alterado sem liberação", Gravado(2));
            Assert.Contains("não possui esta liberação", dialogos.Mensagens[1]);
        }
    }

    public class ResponsavelTecnicoTests : AmbienteIndustria
    {
        private readonly TelaCadResponsavelTecnico tela = new TelaCadResponsavelTecnico();
        private TextBox Texto(string nome) { return Campo<TextBox>(tela, nome); }

        private static ResponsavelTecnico Gravado(long codigo)
        {
            return new ColecaoDocumentos<ResponsavelTecnico>().ObterPorCodigo(codigo);
        }

        [Fact]
        public void Insere_mostra_o_codigo_e_a_segunda_gravacao_edita_o_mesmo()
        {
            tela.Show();
            Texto("txtNome").Text = "Beatriz Rocha";
            Texto("txtRegistro").Text = "CRQ 111";
            // The store held two records before, so the insert writes code 3 back into the box.
            Clicar(Campo<Button>(tela, "btnSalvar"));
            Assert.Equal("3", Texto("txtCodigo").Text);

            Texto("txtRegistro").Text = "CRQ 222";
            // Because the box now holds 3, the second save updates that record instead of
            // inserting one, and the count stays at 3.
            Tecla(tela, Keys.F6);
            Assert.Equal(3, new ColecaoDocumentos<ResponsavelTecnico>().ObterTodos().Count);
            Assert.Equal("CRQ 222", Gravado(3).Registro);
            Assert.Equal("3", Texto("txtCodigo").Text);
        }

        [Fact]
        public void Pesquisa_edita_exclui_so_no_sim_e_limpa()
        {
            tela.Show();
            dialogos.Janela<TelaConsultaCadastros>(t => Escolher(t, "Carlos"));
            Tecla(tela, Keys.F1);
            Assert.Equal("2", Texto("txtCodigo").Text);
            Assert.Equal("CRQ-IV 04123456", Texto("txtRegistro").Text);

            Texto("txtNome").Text = "Carlos A. Lima";
            Tecla(tela, Keys.F6);
            Assert.Equal("Carlos A. Lima", Gravado(2).Nome);

            // The delete confirmation takes the queued answer: No keeps the record, and Yes
            // removes it and clears the screen.
            dialogos.MessageBox(DialogResult.No);
            Tecla(tela, Keys.F4);
            Assert.NotNull(Gravado(2));

            dialogos.MessageBox(DialogResult.Yes);
            Tecla(tela, Keys.F4);
            Assert.Null(Gravado(2));
            Assert.Equal("0", Texto("txtCodigo").Text);
            Assert.Equal("", Texto("txtNome").Text);

            Texto("txtNome").Text = "x";
            // F3 clears a typed name and leaves the code at 0.
            Tecla(tela, Keys.F3);
            Assert.Equal("", Texto("txtNome").Text);
            Assert.Equal("0", Texto("txtCodigo").Text);
        }
    }
}

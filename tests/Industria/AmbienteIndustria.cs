using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SabreFramework.DataAccess;
using SabreFramework.Seguranca.Contexto;
using ZennoVio.CIH_WinForms;

namespace Tests.Industria
{
    /// <summary>
    /// Each test runs in a fresh temporary folder (the working directory, where printed reports
    /// land) holding the store filled with the program's sample data, and starts the session the
    /// way the program's start does, on company 1 and the given user.
    /// </summary>
    public abstract class AmbienteIndustria : IDisposable
    {
        protected const long Administrador = 1;
        protected const long Operador = 2;

        private readonly string diretorioAnterior = Directory.GetCurrentDirectory();
        protected readonly string pasta = Path.Combine(Path.GetTempPath(), "industria-" + Guid.NewGuid().ToString("N"));
        protected readonly RespondedorDialogos dialogos = new RespondedorDialogos();

        protected AmbienteIndustria()
        {
            Directory.CreateDirectory(pasta);
            Directory.SetCurrentDirectory(pasta);
            ConexaoDocumentos.DiretorioRaiz = Path.Combine(pasta, "Dados");
            Program.CopiarDadosExemplo(Path.Combine(PastaPrograma(), "Dados"), ConexaoDocumentos.DiretorioRaiz);
            Entrar(Administrador);
        }

        protected static string PastaPrograma()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "002_ZennoVioCIHWinForms")))
                dir = dir.Parent;
            return Path.Combine(dir.FullName, "002_ZennoVioCIHWinForms");
        }

        /// <summary>Starts the session on company 1 and the user, as Program.Main does.</summary>
        protected static void Entrar(long usuario)
        {
            Assert(Program.PrepararSessao("1", usuario.ToString()) == null, "sessão não preparada");
        }

        protected static long UsuarioLogado { get { return ContextoPrincipal.Principal.Credencial.Codigo; } }

        private static void Assert(bool condicao, string mensagem)
        {
            if (!condicao)
                throw new InvalidOperationException(mensagem);
        }

        /// <summary>A private field of a form or of its base classes (a control, usually).</summary>
        protected static T Campo<T>(object objeto, string nome)
        {
            for (Type tipo = objeto.GetType(); tipo != null; tipo = tipo.BaseType)
            {
                FieldInfo campo = tipo.GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (campo != null)
                    return (T)campo.GetValue(objeto);
            }
            throw new MissingFieldException(objeto.GetType().Name, nome);
        }

        /// <summary>Raises the control's Click, as a user's click does.</summary>
        protected static void Clicar(Control controle)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(controle, new object[] { EventArgs.Empty });
        }

        /// <summary>Presses a key on the form (its KeyDown, as KeyPreview delivers it).</summary>
        protected static void Tecla(Form tela, Keys tecla)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tela, new object[] { new KeyEventArgs(tecla) });
        }

        /// <summary>Answer for a lookup window: searches the name starting with the text and picks the first found.</summary>
        protected static void Escolher(Form consulta, string nome)
        {
            Campo<TextBox>(consulta, "txtCondicao").Text = nome;
            Clicar(Campo<Button>(consulta, "btnPesquisar"));
            Clicar(Campo<Button>(consulta, "btnSelecionar"));
        }

        /// <summary>Answer for the permission window: another user's code and password, then Confirmar.</summary>
        protected static void Autorizar(Form permissao, long usuario, string senha)
        {
            Campo<TextBox>(permissao, "txtCodigoUsuario").Text = usuario.ToString();
            Campo<TextBox>(permissao, "txtSenha").Text = senha;
            Clicar(Campo<Button>(permissao, "btnConfirmar"));
        }

        /// <summary>The open window of type T, or null.</summary>
        protected static T Aberta<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().FirstOrDefault();
        }

        public virtual void Dispose()
        {
            dialogos.Dispose();
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            Directory.SetCurrentDirectory(diretorioAnterior);
            Directory.Delete(pasta, true);
        }
    }
}

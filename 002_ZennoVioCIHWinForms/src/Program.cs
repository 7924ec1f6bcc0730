using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using SabreComum.PrototipoCriador.Criadores.Fachada;
using SabreComum.PrototipoCriador.Interfaces.DominioProblema;
using SabreFramework.DataAccess;
using SabreFramework.DominioProblema.Constantes;
using SabreFramework.Integracao;
using SabreFramework.Seguranca.Autenticacao;
using ZennoVio.CIH_WinForms.Menus;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.FachadaPersistencia.Cadastros;

namespace ZennoVio.CIH_WinForms
{
    public static class Program
    {
        /// <summary>
        /// Copies the sample store's missing files into the data folder, puts the company and user of
        /// the settings (CodigoEmpresa, CodigoUsuario) into the session and opens the main window.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            // The screens read and write numbers in the Brazilian format ("0,0000").
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            CopiarDadosExemplo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dados"), ConexaoDocumentos.DiretorioRaiz);
            string erro = PrepararSessao(ConfigurationManager.AppSettings["CodigoEmpresa"], ConfigurationManager.AppSettings["CodigoUsuario"]);
            if (erro != null)
            {
                MessageBox.Show(erro, "Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Application.Run(new TelaPrincipal());
        }

        /// <summary>Copies each file of the sample folder that the data folder does not have yet.</summary>
        public static void CopiarDadosExemplo(string origem, string destino)
        {
            if (!Directory.Exists(origem))
                return;
            foreach (string arquivo in Directory.GetFiles(origem, "*", SearchOption.AllDirectories))
            {
                string copia = Path.Combine(destino, arquivo.Substring(origem.Length).TrimStart(Path.DirectorySeparatorChar));
                if (File.Exists(copia))
                    continue;
                Directory.CreateDirectory(Path.GetDirectoryName(copia));
                File.Copy(arquivo, copia);
            }
        }

        /// <summary>
        /// Points the store at the company's folder and puts that company and the user into the
        /// session (sign-in is not rebuilt). Returns why it could not, or null.
        /// </summary>
        public static string PrepararSessao(string codigoEmpresa, string codigoUsuario)
        {
            long empresa, usuario;
            if (!long.TryParse(codigoEmpresa, out empresa) || !long.TryParse(codigoUsuario, out usuario))
                return "Informe CodigoEmpresa e CodigoUsuario nas configurações do programa.";

            var preparador = new PreparadorContextoPrincipalInterop();
            preparador.DefinaConexaoAtiva(empresa.ToString());
            IEmpresa registroEmpresa = CriadorFachadaEmpresa.CrieFachadaEmpresa().Consultar(empresa);
            if (registroEmpresa == null)
                return "Empresa " + empresa + " não encontrada em " + ConexaoDocumentos.PastaEmpresa(empresa.ToString()) + ".";
            Usuario registroUsuario = new FachadaUsuario().ObterUsuario(usuario);
            if (registroUsuario == null)
                return "Usuário " + usuario + " não encontrado na empresa " + empresa + ".";

            preparador.Credencial = new Credencial(registroUsuario.Login, "") { Codigo = registroUsuario.Codigo };
            preparador.AdicioneItemContextoPrincipal(ConstantesSabre.ObtenhaInstancia().EmpresaLogada, registroEmpresa);
            return null;
        }
    }
}

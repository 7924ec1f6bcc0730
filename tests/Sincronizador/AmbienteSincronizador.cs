/*
 * Base fixture for the synchronizer tests. The constructor creates a temporary folder, makes it
 * the working directory, points ConexaoDocumentos at a Dados copy of the program's sample data and
 * clears the active company. Dispose undoes this in reverse order: it closes forms, restores the
 * directory, then deletes the folder. The helpers build device XML files, drop them in the pending
 * folder, read and write collections of company "1", and drive modal windows and private handlers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ForcaDeVendas.Sincronizador.Uteis;
using SabreFramework.DataAccess;

namespace Tests.Sincronizador
{
    /// <summary>
    /// Each test runs in a fresh temporary folder: it is the working directory (where the program's
    /// C:\SABRE\... entries land under Mono) and holds the store, filled with the sample data.
    /// </summary>
    public abstract class AmbienteSincronizador : IDisposable
    {
        protected const string Pendentes = @"C:\SABRE\ForcaDeVendas\ArquivosPendentes";
        protected const string Concluidos = @"C:\SABRE\ForcaDeVendas\ArquivosConcluidos";
        /// <summary>
        /// Authentication key written into the device files; the successful tests rely on it
        /// matching a device in the sample data that has a linked seller.
        /// </summary>
        protected const string Chave = "CHAVE-APARELHO-01";
        /// <summary>
        /// Used both in the client JSON and in each order's client reference, so an order reaches
        /// its client only through this document number.
        /// </summary>
        protected const string Cnpj = "11222333000181";

        /// <summary>
        /// Captured as the instance is built, before the constructor changes directory, so Dispose
        /// can return to it.
        /// </summary>
        private readonly string diretorioAnterior = Directory.GetCurrentDirectory();
        /// <summary>
        /// A GUID in "N" format gives each test instance its own folder, so tests never share a
        /// store or pending files.
        /// </summary>
        protected readonly string pasta = Path.Combine(Path.GetTempPath(), "sinc-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Static, so the upward search for the program folder runs once and all tests reuse the
        /// result.
        /// </summary>
        protected static readonly string programa = LocalizePrograma();

        protected AmbienteSincronizador()
        {
            Directory.CreateDirectory(pasta);
            Directory.SetCurrentDirectory(pasta);
            // EmpresaAtiva is cleared so a company chosen by an earlier test does not carry over.
            ConexaoDocumentos.DiretorioRaiz = Path.Combine(pasta, "Dados");
            ConexaoDocumentos.EmpresaAtiva = null;
            // The copy happens after the root is set, so the sample files land in the store the
            // program will read.
            Copiar(Path.Combine(programa, "Dados"), ConexaoDocumentos.DiretorioRaiz);
        }

        public void Dispose()
        {
            // ToList takes a snapshot first, because closing a form removes it from OpenForms
            // while the loop runs.
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                form.Close();
            // The previous directory is restored first, because the folder being deleted is still
            // the current directory.
            Directory.SetCurrentDirectory(diretorioAnterior);
            Directory.Delete(pasta, true);
        }

        private static string LocalizePrograma()
        {
            // Walks up from the test binaries until a parent contains the program folder; when no
            // parent does, dir ends as null and the loop throws.
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "001_ForcaDeVendasSincronizador")))
                dir = dir.Parent;
            return Path.Combine(dir.FullName, "001_ForcaDeVendasSincronizador");
        }

        private static void Copiar(string origem, string destino)
        {
            foreach (var arquivo in Directory.GetFiles(origem, "*", SearchOption.AllDirectories))
            {
                // Keeps the path relative to origem by dropping origem and its separator, so
                // ".../Dados/1/Cliente.json" becomes "1/Cliente.json" under destino.
                string alvo = Path.Combine(destino, arquivo.Substring(origem.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(alvo));
                // File.Copy without overwrite is used, and the destination is always a new folder.
                File.Copy(arquivo, alvo);
            }
        }

        protected static List<T> Registros<T>(string nome = null) where T : class
        {
            // The collection name defaults to the type name, and nome lets a test read a
            // collection named differently from its type.
            return new ColecaoDocumentos<T>(nome ?? typeof(T).Name, "1").ObterTodos();
        }

        protected static void Gravar<T>(T registro) where T : class
        {
            new ColecaoDocumentos<T>(typeof(T).Name, "1").Salvar(registro);
        }

        protected static List<ItemImportacao> Log()
        {
            var log = new UtilitarioLogXml().ObtenhaLogImportacoes();
            // A missing log reads as null, so an empty list is returned and Count or Single still
            // work.
            return log == null ? new List<ItemImportacao>() : log.ItemImportacao;
        }

        /// <summary>Writes a device file into the pending folder (subfolder allowed) and returns its path.</summary>
        protected static string Pendente(string nome, string xml)
        {
            // A name such as "vendedor1/aparelho.xml" puts the file in a subfolder, created on the
            // line below.
            string caminho = Path.Combine(Pendentes, nome);
            Directory.CreateDirectory(Path.GetDirectoryName(caminho));
            File.WriteAllText(caminho, xml);
            return caminho;
        }

        /// <summary>A device file: authentication, then sections "tag" → ObjetoRetorno JSON.</summary>
        protected static string Arquivo(string chave, params string[] secoes)
        {
            string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><Sincronizacao><ObjetoAutenticacao><![CDATA[{\"ObjetoAutenticacao\":{\"Login\":\"vendedor1\",\"CodigoUsuario\":1,\"CodigoEmpresa\":1,\"ChaveAutenticacao\":\"" + chave + "\",\"Modelo\":\"SM-T295\",\"Descricao\":\"Tablet\"}}]]></ObjetoAutenticacao>";
            // secoes is read as tag and JSON pairs; for example ("ClientesMblJsonList",
            // Cliente("x")) adds one element whose CDATA holds section SEC1 with that client as
            // ObjetoRetorno, while an odd count throws on the missing partner.
            for (int i = 0; i < secoes.Length; i += 2)
                xml += "<" + secoes[i] + "><![CDATA[{\"Secao\":\"SEC1\",\"ObjetoRetorno\":" + secoes[i + 1] + "}]]></" + secoes[i] + ">";
            return xml + "</Sincronizacao>";
        }

        protected static string Cliente(string nome, string numeroRegistro = "")
        {
            // Client code 0 with the shared document number; numeroRegistro defaults to empty.
            return "{\"Codigo\":0,\"Observacao\":\"\",\"Pessoa\":{\"CpfCnpj\":\"" + Cnpj + "\",\"Nome\":\"" + nome + "\",\"RazaoSocial\":\"" + nome + " ME\",\"NumeroRegistro\":\"" + numeroRegistro + "\"}}";
        }

        protected static string Pedido(long numero, string codigoProduto, int quantidade, int fator)
        {
            // The order's client carries only code 0 and the document number, so the importer must
            // find the client by document; the order number goes into CodigoPedidoAparelho.
            return "{\"Codigo\":0,\"CodigoPedidoAparelho\":" + numero + ",\"Observacoes\":\"Pedido ç\",\"Vendedor\":{\"Codigo\":1},\"Cliente\":{\"Codigo\":0,\"Pessoa\":{\"CpfCnpj\":\"" + Cnpj + "\"}},\"Itens\":[{\"Quantidade\":" + quantidade + ",\"FatorConversao\":" + fator + ",\"Produto\":{\"Codigo\":\"" + codigoProduto + "\"}}]}";
        }

        /// <summary>
        /// Runs acao, which opens a modal window; a timer hands the first open form whose type name
        /// contains nome to ler, then closes it.
        /// </summary>
        protected static void ComJanelaModal(string nome, Action<Form> ler, Action acao)
        {
            bool lida = false;
            // A Windows Forms timer ticks only while a message loop runs, which the modal window's
            // own loop provides while acao is blocked.
            var relogio = new Timer { Interval = 100 };
            relogio.Tick += (s, e) =>
            {
                var janela = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains(nome) && f.Visible);
                if (janela == null)
                    return;
                // Stopped before reading, so a later tick cannot handle the same window twice.
                relogio.Stop();
                lida = true;
                ler(janela);
                // Setting DialogResult makes the modal call return OK once the window closes.
                janela.DialogResult = DialogResult.OK;
                janela.Close();
            };
            relogio.Start();
            acao();
            relogio.Dispose();
            // If no matching window showed before acao returned, the test fails here.
            if (!lida)
                throw new InvalidOperationException("A janela " + nome + " não abriu.");
        }

        protected static T Controle<T>(Control janela, string nome) where T : Control
        {
            // Searches nested controls, and Single fails when the name is missing or repeated.
            return (T)janela.Controls.Find(nome, true).Single();
        }

        protected static object Chamar(object alvo, string metodo, params object[] argumentos)
        {
            // Finds private instance methods too, so designer event handlers can be called
            // directly; it picks the method by name only.
            return alvo.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(alvo, argumentos);
        }
    }
}

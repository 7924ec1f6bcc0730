/*
 * Keeps an import history in one XML file at a fixed path. Adding an entry loads the whole log, or
 * starts an empty one when the file is absent, appends a timestamped item, rewrites the file and
 * then shows a toast for failure or success. Reading returns the items newest first, and creates
 * the root folder and returns null when the log does not exist yet.
 */
using SabreFramework.Utilitarios;
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace ForcaDeVendas.Sincronizador.Uteis
{
    public class UtilitarioLogXml
    {
        /// <summary>
        /// Serializes into an in-memory string, then parses it into an XElement and saves that, so
        /// the file is not touched until serialization has finished; returns true on success, and
        /// errors propagate to the caller.
        /// </summary>
        private bool SalvarLog(LogImportacoes logImportacoes)
        {
            XmlSerializer _serializador = new XmlSerializer(typeof(LogImportacoes));
            string _xml = "";

            using (StringWriter textWriter = new StringWriter())
            {
                using (XmlWriter xmlWriter = XmlWriter.Create(textWriter))
                {
                    _serializador.Serialize(xmlWriter, logImportacoes);
                    _xml = textWriter.ToString();
                }
            }

            var xml = XElement.Parse(_xml);
            xml.Save(Constantes.arquivoLogImportacoes);
            return true;
        }
        
        public void AdicionarItemNoLogImportacao(string status, string detalhes)
        {
            try
            {
                var logDeImportacoes = ObtenhaLogImportacoes();

                // Null means no log file exists yet, so the first entry starts a fresh log that
                // SalvarLog then creates on disk.
                if (logDeImportacoes == null)
                    logDeImportacoes = new LogImportacoes();

                var item = new ItemImportacao();
                item.DataHora = DateTime.Now;
                item.Status = status;
                item.Detalhes = detalhes;

                // The loaded list is newest first, so the new item goes at the end; order on disk
                // does not matter because every read sorts by DataHora again.
                logDeImportacoes.ItemImportacao.Add(item);

                this.SalvarLog(logDeImportacoes);

                // Any status other than these two strings, such as alert, is saved without showing
                // a toast.
                if (status == Constantes.falhaImportacao)
                {
                    UtilitarioToaster.MostrarErro(detalhes);
                }
                else if (status == Constantes.sucessoImportacao)
                {
                    UtilitarioToaster.MostrarInfo(detalhes);
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading, saving or showing the toast reaches the caller as a
                // plain Exception carrying the original message.
                throw new Exception(ex.Message);
            }
        }
        
        public LogImportacoes ObtenhaLogImportacoes()
        {
            try
            {
                if (File.Exists(Constantes.arquivoLogImportacoes))
                {
                    XmlSerializer desserializador = new XmlSerializer(typeof(LogImportacoes));
                    LogImportacoes logImportacoes;
                    // The reader is closed even when the file fails to read, so later saves of the
                    // log are not locked out.
                    using (XmlTextReader xmlReader = new XmlTextReader(Constantes.arquivoLogImportacoes))
                    {
                        xmlReader.DtdProcessing = DtdProcessing.Prohibit;
                        logImportacoes = (LogImportacoes)desserializador.Deserialize(xmlReader);
                        xmlReader.Close();
                    }
                    // Sorted by DataHora descending so callers see the latest import first;
                    // entries with equal timestamps keep their file order because
                    // OrderByDescending is stable.
                    logImportacoes.ItemImportacao = logImportacoes.ItemImportacao.OrderByDescending(p => p.DataHora).ToList();
                    return logImportacoes;
                }
                else
                {
                    // Creating the root folder here gives a later save to the log path a directory
                    // to write into.
                    if (!Directory.Exists(Constantes.pathPrincipal))
                    {
                        Directory.CreateDirectory(Constantes.pathPrincipal);
                    }

                    return null;
                }
            }
            catch (Exception ex)
            {
                // The fixed text is prefixed to the underlying message, which covers read errors
                // and a document rejected for containing a DTD.
                throw new Exception("Falha ao obter log do arquivo xml!" + ex.Message);
            }
        }
    }
}

/*
 * Stores the synchronizer settings as a single XML file at a fixed path. SalvarConfiguracao
 * serializes the object to a string, parses it and overwrites the file.
 * ObtenhaConfiguracoesSincronizador deserializes that file back, or creates the root folder and
 * returns null when it does not exist yet.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace ForcaDeVendas.Sincronizador.Uteis
{
    public class UtilititarioConfiguracoesSincronizador
    {
        /// <summary>
        /// Nothing is written until serialization and parsing both succeed; failures are not caught
        /// here, and a completed save returns true.
        /// </summary>
        public bool SalvarConfiguracao(ConfiguracoesSincronizador configuracoes)
        {
            XmlSerializer _serializador = new XmlSerializer(typeof(ConfiguracoesSincronizador));
            string _xml = "";

            using (StringWriter textWriter = new StringWriter())
            {
                using (XmlWriter xmlWriter = XmlWriter.Create(textWriter))
                {
                    _serializador.Serialize(xmlWriter, configuracoes);
                    _xml = textWriter.ToString();
                }
            }

            var xml = XElement.Parse(_xml);
            xml.Save(Constantes.arquivoConfiguracoesSincronizador);

            return true;
        }

        public ConfiguracoesSincronizador ObtenhaConfiguracoesSincronizador()
        {
            try
            {
                // A null result from the else branch means no settings file has been saved yet.
                if (File.Exists(Constantes.arquivoConfiguracoesSincronizador))
                {
                    XmlSerializer desserializador = new XmlSerializer(typeof(ConfiguracoesSincronizador));
                    // The reader is closed even when the file fails to read, so saving the
                    // configuration is not locked out.
                    using (XmlTextReader xmlReader = new XmlTextReader(Constantes.arquivoConfiguracoesSincronizador))
                    {
                        // A settings file containing a DTD makes the reader throw, and that error
                        // is rethrown below with the prefixed message.
                        xmlReader.DtdProcessing = DtdProcessing.Prohibit;
                        ConfiguracoesSincronizador configuracoesSincronizador = (ConfiguracoesSincronizador)desserializador.Deserialize(xmlReader);
                        xmlReader.Close();
                        return configuracoesSincronizador;
                    }
                }
                else
                {
                    if (!Directory.Exists(Constantes.pathPrincipal))
                    {
                        Directory.CreateDirectory(Constantes.pathPrincipal);
                    }

                    return null;
                }
            }
            catch (Exception ex)
            {
                // Every read or deserialization error reaches the caller as a plain Exception
                // whose message starts with this fixed text.
                throw new Exception("Falha ao obter arquivo de configuração do Sincronizador!" + ex.Message);
            }
        }
    }
}

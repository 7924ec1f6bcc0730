using System;
using System.Collections.Generic;
using System.IO;
using FastReport.Export.Pdf;
using FastReport;
using SabreComum.PrototipoCriador.Criadores.Fachada;
using SabreFramework.Seguranca.Contexto;
using SabreComum.PrototipoCriador.Interfaces.DominioProblema;
using ZennoVio.DominioProblema.Relatórios;


namespace ZennoVio.CIH_WinForms.Relatorios
{
   public class RelatorioBase
    {
       protected Report Relatorio;

        public RelatorioPadrao ObtenhaDadosRelatorioPadrao()
        {
            // Requires a logged-in company in the session under the key "EmpresaLogada". The
            // header is re-read from the company facade rather than taken from the session object.
            long codigoEmpresa = ContextoPrincipal.Principal.Sessao.ObtenhaItem<IEmpresa>("EmpresaLogada").Codigo;

            var fachada = CriadorFachadaEmpresa.CrieFachadaEmpresa();
            IEmpresa empresa = fachada.Consultar(codigoEmpresa);
            
            return new RelatorioPadrao
            {
                Empresa = empresa.Nome,
                CidadeUF = empresa.Cidade.Nome + "-" + empresa.Cidade.Estado.Sigla,
                Cnpj = empresa.Cnpj,
                InscricaoEstadual = empresa.InscricaoEstadual,
                Telefone = empresa.Telefone,
                Endereco = empresa.Endereco + ", " + empresa.Bairro,
                DataEmissao = DateTime.Now,
                Versao =empresa.Versao,
                Rodape = "Empresa Exemplo - www.empresa-exemplo.example"
            };
        }

        public string ObtenhaDiretorio(string nameSpace)
        {
            //// Caso o arquivo não seja encontrado no diretório padrão C:\PELRIRIO\... ou caso o namespace seja diferente do diretório,
            /// passar o path correto do relatório
            string caminho;
            var diretorio = "D:\\Desenvolvimento\\PublicoPontoNet\\Bibliotecas";
            var segmentos = nameSpace.Split('.');
            // Removes the leading first segment, then the leading dot. For example,
            // "ZennoVio.Relatorios.Industria" becomes "Relatorios.Industria", then
            // "Relatorios\Industria".
            caminho = nameSpace.Substring(segmentos[0].Length);
            caminho = caminho.Remove(0,1);
            caminho = caminho.Replace(".", "\\");

            // The development library folder wins whenever it exists. Otherwise the path falls
            // under C:\PELRIRIO, e.g. C:\PELRIRIO\Relatorios\Industria\.
            if(Directory.Exists(diretorio))
                caminho =diretorio + '\\' + caminho;
            else
                caminho = @"C:\PELRIRIO\" + caminho;
            

            // The trailing backslash lets callers append the .frx file name directly.
            return caminho + @"\";
        }

        public void Visualizar(bool modal = true)
        {
            // exibe o relatorio em Preview 
            Relatorio.Show(modal);
        }

        public void ExibirDesign(bool modal = false)
        {
            //Exibe o relatorio em Design
            Relatorio.Design(modal);
        }

        public void Imprimir(bool exibirDialogo = true, string impressora = "")
        {
             //Permite imprimir o relatório
            Relatorio.PrintSettings.ShowDialog = exibirDialogo;
            // An empty printer name is passed straight to FastReport's print settings.
            Relatorio.PrintSettings.Printer = impressora;
            Relatorio.Print();

        }


        public void ExportarPdf(string arquivo)
        {
             // Export o relatório em .pdf
            Relatorio.Prepare();
            Relatorio.Export(new PDFExport(), arquivo);
            

        }



    }
}

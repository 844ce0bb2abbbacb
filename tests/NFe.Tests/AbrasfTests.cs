/*
 * Serializes one fully populated RPS through NFSeSerializer and checks, by XPath into the
 * resulting document, that service amounts, provider and taker identification, addresses and
 * contact all end up under /Rps/InfRps.
 */
using System;
using System.Xml;
using NFS_e_Abrasf_Lib.ABRASF;
using NFS_e_Abrasf_Lib.NF;
using Xunit;

namespace NFe.Tests
{
    public class AbrasfTests
    {
        /// <summary>
        /// Both parties get the same address apart from the street, so the assertions on
        /// Endereco/Endereco can tell the provider's address from the taker's.
        /// </summary>
        static Endereco Endereco(string rua) => new Endereco { StrEndereco = rua, Numero = "10", Complemento = "", Bairro = "Centro", CodigoMunicipio = "3550308", Uf = "SP", Cep = "01001000" };

        /// <summary>
        /// An RPS holding every part the assertions read; IntermediarioServico and ConstrucaoCivil
        /// are left unset, so their elements are expected to come out empty.
        /// </summary>
        static Rps NovoRps() => new Rps
        {
            Id = "R1", IdentificacaoRps = new IdentificacaoRPS { Numero = 1, Serie = "A", Tipo = 1 }, DataEmissao = new DateTime(2024, 5, 10, 10, 0, 0), NaturezaOperacao = 1, StatusRps = 1,
            Servico = new DadosServico { Valores = new ValoresServico { ValorServicos = 100.5m, IssRetido = 2, BaseCalculo = 100.5m, Aliquota = 0.05m }, ItemListaServico = "14.01", CodigoCnae = "4520001", CodigoTributacaoMunicipio = "1401", Discriminacao = "Revisao", CodigoMunicipio = "3550308" },
            Prestador = new DadosPrestador { IdentificacaoPrestador = new IdentificacaoPrestador { Cnpj = "11222333000181", InscricaoMunicipal = "123" }, RazaoSocial = "EMPRESA TESTE LTDA", NomeFantasia = "TESTE", Endereco = Endereco("Rua do Prestador"), Contato = new Contato { Telefone = "1133334444", Email = "p@teste.com" } },
            Tomador = new DadosTomador { IdentificacaoTomador = new Identificacao { CpfCnpj = "12345678909", InscricaoMunicipal = "" }, RazaoSocial = "CLIENTE", Endereco = Endereco("Rua do Tomador"), Contato = new Contato { Telefone = "1155556666", Email = "t@teste.com" } }
        };

        [Fact]
        public void RpsEscreveTomadorValoresEEnderecosDeCadaParte()
        {
            // SelectSingleNode returns null for a path that is absent, so a missing InfRps makes
            // the lines below throw rather than fail an assertion.
            XmlNode inf = new NFSeSerializer(NovoRps(), null).GetDocument().SelectSingleNode("/Rps/InfRps");

            // ValorServicos was set to 100.5m, and the expected text is 100.50: two decimals with
            // a point separator.
            Assert.Equal("100.50", inf.SelectSingleNode("Servico/Valores/ValorServicos").InnerText);
            Assert.Equal("2", inf.SelectSingleNode("Servico/Valores/IssRetido").InnerText);
            // The provider's Cnpj property is expected under an element named CpfCnpj.
            Assert.Equal("11222333000181", inf.SelectSingleNode("Prestador/IdentificacaoPrestador/CpfCnpj").InnerText);
            Assert.Equal("Rua do Prestador", inf.SelectSingleNode("Prestador/Endereco/Endereco").InnerText);
            Assert.Equal("12345678909", inf.SelectSingleNode("Tomador/IdentificacaoTomador/CpfCnpj").InnerText);
            Assert.Equal("Rua do Tomador", inf.SelectSingleNode("Tomador/Endereco/Endereco").InnerText);
            Assert.Equal("t@teste.com", inf.SelectSingleNode("Tomador/Contato/Email").InnerText);
            // Without an intermediary or building work, their elements stay empty.
            Assert.Equal("", inf.SelectSingleNode("IntermediarioServico").InnerXml);
            // InnerXml is empty both for an element with no children and for an empty one, but the
            // node itself must exist or this line throws.
            Assert.Equal("", inf.SelectSingleNode("ConstrucaoCivil").InnerXml);
        }
    }
}

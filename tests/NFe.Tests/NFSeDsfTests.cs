using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Threading;
using System.Xml;
using NFS_e_DSF_lib;
using Xunit;

namespace NFe.Tests
{
    [Collection("NFS-e DSF")]
    public class NFSeDsfTests
    {
        const string Ret = "<ns1:{0} xmlns:ns1=\"http://localhost:8080/WsNFe2/lote\"><Cabecalho><CodCidade>6291</CodCidade><Sucesso>{1}</Sucesso><NumeroLote>77</NumeroLote></Cabecalho>{2}</ns1:{0}>";
        const string Chave = "<ChaveRPS><SerieRPS>NF</SerieRPS><NumeroRPS>{0}</NumeroRPS><DataEmissaoRPS>2024-01-31T10:00:00</DataEmissaoRPS></ChaveRPS>";

        // Answers each SOAP call of the DSF web service with the reply the test gives for the
        // operation and message received, and keeps the messages.
        class Prefeitura : IDisposable
        {
            readonly HttpListener _http = new HttpListener();
            public readonly List<KeyValuePair<string, XmlDocument>> Pedidos = new List<KeyValuePair<string, XmlDocument>>();

            public Prefeitura(Func<string, XmlDocument, string> responder)
            {
                var l = new TcpListener(IPAddress.Loopback, 0); l.Start(); int porta = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop();
                string url = string.Format("http://localhost:{0}/WsNFe2/LoteRps.jws", porta);
                _http.Prefixes.Add(string.Format("http://localhost:{0}/", porta));
                _http.Start();
                NFS_e_DSF_lib.Properties.Settings.Default["NFS_e_DSF_lib_LoteRps_LoteRpsService"] = url;
                new Thread(() =>
                {
                    while (_http.IsListening)
                    {
                        HttpListenerContext c;
                        try { c = _http.GetContext(); } catch { return; }
                        var soap = new XmlDocument();
                        soap.Load(c.Request.InputStream);
                        var corpo = (XmlElement)soap.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0].FirstChild;
                        var msg = new XmlDocument();
                        msg.LoadXml(corpo.FirstChild.InnerText);
                        lock (Pedidos) Pedidos.Add(new KeyValuePair<string, XmlDocument>(corpo.LocalName, msg));
                        string resp = string.Format("<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><{0}Response xmlns=\"http://proxy.nfse.dsf.com.br\"><{0}Return xmlns=\"\">{1}</{0}Return></{0}Response></soap:Body></soap:Envelope>",
                            corpo.LocalName, SecurityElement.Escape(responder(corpo.LocalName, msg)));
                        byte[] b = Encoding.UTF8.GetBytes(resp);
                        c.Response.ContentType = "text/xml; charset=utf-8";
                        c.Response.OutputStream.Write(b, 0, b.Length);
                        c.Response.Close();
                    }
                }) { IsBackground = true }.Start();
            }

            public void Dispose() { _http.Close(); }
        }

        static X509Certificate2 Certificado()
        {
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            return store.Certificates.Cast<X509Certificate2>().First(c => c.Subject.Contains("EMPRESA TESTE") && c.HasPrivateKey);
        }

        static RPS NovoRps(int numero, decimal valor)
        {
            var rps = new RPS { NumeroRPS = numero, SerieRPS = "NF", TipoRPS = "RPS", SituacaoRPS = "N", Tributacao = "T", TipoRecolhimento = "R",
                InscricaoMunicipalPrestador = "123.456-7", CodigoAtividade = "620", CpfCnpjTomador = "12345678909", DataEmissaoRPS = new DateTime(2024, 1, 31, 10, 0, 0),
                RazaoSocialTomador = "Cliente " + numero, AliquotaAtividade = 2.5m, OutrasInfo = new InfoAdicionais { ComplementoEnderecoTomador = "Sala 2" } };
            rps.AddItensRps(new ItemRPS { DiscriminacaoServico = "Servico " + numero, Quantidade = 1, ValorUnitario = valor, ValorTotal = valor });
            return rps;
        }

        static string Texto(XmlNode n, string nome) { return n.SelectSingleNode(".//*[local-name()='" + nome + "']").InnerText; }

        [Fact]
        public void EnviarLote_assina_o_lote_com_os_valores_dos_rps_e_le_autorizadas_e_erros()
        {
            var lote = new LoteNFSe(6291, "Campinas", "11222333000181", "EMPRESA TESTE LTDA", Certificado(), eAmbiente.Homologacao);
            var r1 = NovoRps(101, 1000.50m);
            r1.DeducoesRps.Add(new DeducaoRPS { DeducaoPor = "Valor", TipoDeducao = "Despesas com Materiais", ValorDeduzir = 200.25m });
            lote.AddRPS(r1);
            lote.AddRPS(NovoRps(102, 300m));
            string assincrono = null;
            lote.MsgEnvio += (s, e) => assincrono = ((LoteNFSe)s).Assincrono + e.Document.DocumentElement.LocalName;

            string retorno;
            XmlDocument pedido;
            using (var p = new Prefeitura((op, m) => string.Format(Ret, "RetornoEnvioLoteRPS", "true",
                "<Erros><Erro><Codigo>1205</Codigo><Descricao>Tomador invalido</Descricao>" + string.Format(Chave, 102) + "</Erro></Erros>" +
                "<ChavesNFSeRPS><ChaveNFSeRPS><ChaveNFe><NumeroNFe>5001</NumeroNFe><CodigoVerificacao>AB12</CodigoVerificacao></ChaveNFe>" + string.Format(Chave, 101) + "</ChaveNFSeRPS></ChavesNFSeRPS>")))
            {
                retorno = lote.EnviarLote(Certificado());
                Assert.Equal("enviarSincrono", p.Pedidos.Single().Key);
                pedido = p.Pedidos[0].Value;
            }

            var raiz = pedido.DocumentElement;
            Assert.Equal("ReqEnvioLoteRPS", raiz.LocalName);
            Assert.Equal("2", Texto(raiz, "QtdRPS"));
            Assert.Equal("1300.50", Texto(raiz, "ValorTotalServicos"));
            Assert.Equal("200.25", Texto(raiz, "ValorTotalDeducoes"));
            var rps = raiz.GetElementsByTagName("RPS");
            Assert.Equal(new[] { "101", "102" }, rps.Cast<XmlElement>().Select(e => Texto(e, "NumeroRPS")));
            Assert.Equal("1000.50", Texto(rps[0], "ValorTotal"));
            Assert.Equal("200.25", Texto(rps[0], "ValorDeduzir"));
            Assert.Equal("2.50", Texto(rps[0], "AliquotaAtividade"));
            Assert.Equal("Sala 2", Texto(rps[0], "ComplementoEnderecoTomador"));
            Assert.Equal(0, ((XmlElement)rps[1]).GetElementsByTagName("Deducao").Count);
            // 94-character key of the DSF layout: IM, series, number, date, taxation, situation, withheld,
            // services less deductions and deductions in cents, activity, customer.
            string chave = "00001234567NF   00000000010120240131T NS000000000080025000000000020025000000062000012345678909";
            string hash = string.Concat(SHA1.Create().ComputeHash(Encoding.ASCII.GetBytes(chave)).Select(b => b.ToString("x2")));
            Assert.Equal(hash, Texto(rps[0], "Assinatura"));
            var assinatura = new SignedXml(pedido);
            assinatura.LoadXml((XmlElement)pedido.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0]);
            Assert.True(assinatura.CheckSignature());
            Assert.StartsWith("#lote", assinatura.SignedInfo.References.Cast<Reference>().Single().Uri);

            Assert.Equal("NRetornoEnvioLoteRPS", assincrono);
            Assert.True(lote.Sucesso);
            Assert.Equal(77, lote.NumeroLote);
            var autorizada = Assert.Single(lote.Autorizadas);
            Assert.Equal(5001, autorizada.NumeroNFe);
            Assert.Equal("AB12", autorizada.CodigoVerificacao);
            Assert.Same(autorizada, lote.GetAutorizada(101));
            Assert.Same(autorizada, r1.RetNFSe);
            var erro = Assert.Single(lote.Erros);
            Assert.Equal(1205, erro.Codigo);
            Assert.Equal(102, erro.NumeroRps);
            Assert.Equal("Tomador invalido", erro.Mensagem);
            Assert.Null(lote.LoteRPS[1].RetNFSe);
            Assert.Contains("ERRO", retorno);
            Assert.Contains("1205 - Tomador invalido", retorno);
        }

        [Fact]
        public void Enviar_assincrono_e_ConsultarLote_ate_o_fim_do_processamento()
        {
            var lote = new LoteNFSe(6291, "11222333000181", "EMPRESA TESTE LTDA", Certificado(), eAmbiente.Homologacao);
            lote.AddRPS(NovoRps(101, 10m));
            int consultas = 0, retornos = 0;
            lote.MsgRetorno += (s, e) => retornos++;
            using (var p = new Prefeitura((op, m) => op == "enviar" ? string.Format(Ret, "RetornoEnvioLoteRPS", "true", "")
                : ++consultas == 1 ? string.Format(Ret, "RetornoConsultaLote", "false", "<Alertas><Alerta><Codigo>203</Codigo><Descricao>Lote em processamento</Descricao></Alerta></Alertas>")
                : string.Format(Ret, "RetornoConsultaLote", "true", "<ListaNFSe><ConsultaNFSe><NumeroNFe>9</NumeroNFe><CodigoVerificacao>X1</CodigoVerificacao><SerieRPS>NF</SerieRPS><NumeroRPS>101</NumeroRPS></ConsultaNFSe></ListaNFSe>")))
            {
                lote.Enviar(eAmbiente.Producao);
                Assert.Equal("S", lote.Assincrono);
                Assert.Equal(eAmbiente.Producao, lote.Ambiente);
                Assert.Equal(77, lote.NumeroLote);
                Assert.Null(lote.LoteRPS[0].RetNFSe);

                lote.ConsultarLote();
                Assert.Equal(203, lote.Alertas[0].Codigo);
                Assert.Empty(lote.Autorizadas);
                lote.ConsultarLote();
                Assert.Equal("77", Texto(p.Pedidos[2].Value, "NumeroLote"));
            }
            Assert.Equal(2, retornos);
            Assert.Empty(lote.Alertas);
            Assert.Equal(9, lote.LoteRPS[0].RetNFSe.NumeroNFe);
        }
    }
}

/*
 * Static helpers for a program that issues CT-e transport documents: they check and read the
 * per-user configuration stored under the HKCU\cte registry key, clean and XML-escape text, format
 * decimal values, build the access key with its modulo-11 check digit, sign an XML file with a
 * certificate picked by serial number and validate XML against a schema. ValidaRegistro checks the
 * same registry values that ParametroConfig, ChaveAcessoCTe and the validation handler later read,
 * including the PathPrincipal folder tree that AssinarXML and the handler write into. ValidarXML
 * and reader_ValidationEventHandler communicate only through the static ret flag. Several methods
 * report problems through modal message boxes and go on with a fallback value instead of throwing.
 */
using System;
using System.Globalization;
using System.Text;
using Microsoft.Win32;
using System.IO;
using NFe.Certificado;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Net.Sockets;
using System.Resources;
using System.Text.RegularExpressions;

namespace telrevan
{
    public class util
    {
        const string vr = "v6.4.1";
        /// <summary>
        /// Validation result shared between ValidarXML, which sets it to true before reading, and
        /// reader_ValidationEventHandler, which sets it to false on each schema error. It is
        /// static, so every instance and every concurrent validation share the one flag.
        /// </summary>
        public static bool ret;

        /// <summary>
        /// Returns the two-digit numeric state code for a state abbreviation, from 11 to 53, or 0
        /// for anything not listed. The comparison is exact and case-sensitive, so "SP" gives 35
        /// while "sp" or " SP" gives 0; callers must treat 0 as not found.
        /// </summary>
        public static int CodUFIBGE(string UF)
        {
            //RO - 11;AC - 12;Am - 13;RR - 14;PA - 15;AP - 16;TO - 17
            //MA - 21;PI - 22;CE - 23;RN - 24;PB - 25;PE - 26;AL - 27;SE - 28;BA - 29
            //MG - 31;ES - 32;RJ - 33;SP - 35
            //PR - 41;SC - 42;RS - 43
            //MS - 50;MT - 51;GO - 52;DF - 53

            if (UF == "RO") return 11;
            else if (UF == "AC") return 12;
            else if (UF == "AM") return 13;
            else if (UF == "RR") return 14;
            else if (UF == "PA") return 15;
            else if (UF == "AP") return 16;
            else if (UF == "TO") return 17;
            else if (UF == "MA") return 21;
            else if (UF == "PI") return 22;
            else if (UF == "CE") return 23;
            else if (UF == "RN") return 24;
            else if (UF == "PB") return 25;
            else if (UF == "PE") return 26;
            else if (UF == "AL") return 27;
            else if (UF == "SE") return 28;
            else if (UF == "BA") return 29;
            else if (UF == "MG") return 31;
            else if (UF == "ES") return 32;
            else if (UF == "RJ") return 33;
            else if (UF == "SP") return 35;
            else if (UF == "PR") return 41;
            else if (UF == "SC") return 42;
            else if (UF == "RS") return 43;
            else if (UF == "MS") return 50;
            else if (UF == "MT") return 51;
            else if (UF == "GO") return 52;
            else if (UF == "DF") return 53;
            else return 0;
        }

        /// <summary>
        /// Checks a CNPJ's two check digits. Mask characters '/', '.' and '-' are removed, then the
        /// first 14 characters must be digits; shorter or non-numeric input throws inside the try
        /// and yields false, and characters after the 14th are not read. For "11.222.333/0001-81"
        /// the first sum is 102, 102 % 11 = 3, so the 13th digit must be 11 - 3 = 8; the second sum
        /// is 120, 120 % 11 = 10, so the 14th must be 1, and the call returns true.
        /// </summary>
        private static bool validaCnpj(String cnpj)
        {
            cnpj = cnpj.Replace("/", "");
            cnpj = cnpj.Replace(".", "");
            cnpj = cnpj.Replace("-", "");
            // All zeros would pass the checksum, because both sums are 0 and both check digits are
            // then expected to be 0, hence this explicit rejection.
            if (cnpj == "00000000000000") return false;
            int[] digitos, soma, resultado;
            int nrDig;
            // Weight table read by position: for the first check digit, digits 0 to 11 take
            // weights from index 1 on (5,4,3,2,9,8,7,6,5,4,3,2); for the second, digits 0 to 12
            // take them from index 0 (6,5,4,3,2,9,8,7,6,5,4,3,2).
            string cnpjDig = "6543298765432";
            digitos = new int[14];
            soma = new[] { 0, 0 };
            resultado = new[] { 0, 0 };
            bool[] cnpjOk = { false, false };
            try
            {
                for (nrDig = 0; nrDig < 14; nrDig++)
                {
                    // int.Parse fails on any non-digit and Substring fails past the end of a short
                    // string; both are caught below and give false.
                    digitos[nrDig] =
                      int.Parse(cnpj.Substring(nrDig, 1));
                    if (nrDig <= 11)
                        soma[0] += (digitos[nrDig] *
                          int.Parse(cnpjDig.Substring(nrDig + 1, 1)));
                    if (nrDig <= 12)
                        soma[1] += (digitos[nrDig] *
                          int.Parse(cnpjDig.Substring(nrDig, 1)));
                }

                for (nrDig = 0; nrDig < 2; nrDig++)
                {
                    resultado[nrDig] = (soma[nrDig] % 11);
                    // A remainder of 0 or 1 means the check digit must be 0; otherwise it must
                    // equal 11 minus the remainder.
                    if ((resultado[nrDig] == 0) || (resultado[nrDig] == 1))
                        cnpjOk[nrDig] = (digitos[12 + nrDig] == 0);
                    else
                        cnpjOk[nrDig] = (
                          digitos[12 + nrDig] == (11 - resultado[nrDig]));

                }
                return (cnpjOk[0] && cnpjOk[1]);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Checks every configuration value the program needs under HKCU\cte and HKCU\cte\eMail,
        /// plus the files and folders they point to, collecting a numbered message for each
        /// problem. All checks run even after a failure, so the user sees the full list in one
        /// dialog. Returns true only when no check failed; values are read but never written.
        /// </summary>
        public static bool ValidaRegistro()
        {
            bool retorno = true;
            int erro = 0;
            // The main key is opened writable, the eMail subkey read-only. If either key is
            // missing, OpenSubKey gives null and each GetValue call on it throws, so every check
            // for that key is reported as not located instead of the method failing.
            RegistryKey regChave = Registry.CurrentUser.OpenSubKey("cte", true);
            RegistryKey regChaveMail = Registry.CurrentUser.OpenSubKey("cte\\eMail", false);
            System.Text.StringBuilder strErro = new StringBuilder();
            try
            {

                string vlChave;
                try
                {
                    // GetValue returns null for a missing value and ToString on null throws; the
                    // catch turns that into the not-located message. Each value has its own
                    // try/catch so one failure does not skip the remaining checks.
                    vlChave = regChave.GetValue("Ambiente").ToString();
                    // Only the exact strings "1" and "2" are accepted.
                    if (vlChave != "1" & vlChave != "2")
                    {
                        erro++;
                        strErro.Append("##" + erro.ToString() + ". Ambiente configurado inválido. Valores válidos:\r\n1 - Produção;\r\n2 - Homologação.\r\n\r\n");
                        retorno = false;
                    }
                }
                catch
                {
                    erro++;
                    strErro.Append("##" + erro.ToString() + ". Parametro 'Ambiente' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    retorno = false;
                }

                try
                {
                    // AtivaTrace accepts exactly "0" or "1".
                    vlChave = regChave.GetValue("AtivaTrace").ToString();
                    if (vlChave != "0" & vlChave != "1")
                    {
                        erro++;
                        strErro.Append("##" + erro.ToString() + ". Valor para trace configurado errado. Valores válidos:\r\n0 - Desativado;\r\n1 - Ativado.\r\n\r\n");
                        retorno = false;
                    }
                }
                catch
                {
                    erro++;
                    strErro.Append("##" + erro.ToString() + ". Parametro 'AtivaTrace' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    retorno = false;
                }

                try
                {
                    // Only an empty value is rejected; any non-empty text, numeric or not, passes.
                    vlChave = regChave.GetValue("AvisoCertificado").ToString();
                    if (vlChave == string.Empty)
                    {
                        erro++;
                        strErro.Append("##" + erro.ToString() + ". Valor para AvisoCertificado configurado errado. Valores válidos:\r\nde 0 até 90 dias \r\n\r\n");
                        retorno = false;
                    }
                }
                catch
                {
                    erro++;
                    strErro.Append("##" + erro.ToString() + ". Parametro 'AvisoCertificado' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    retorno = false;
                }

                try
                {
                    // An empty CNPJ and one that fails validaCnpj produce different messages; the
                    // second includes the stored value.
                    vlChave = regChave.GetValue("CNPJ").ToString();
                    if (vlChave == string.Empty)
                    {
                        erro++;
                        strErro.Append("##" + erro.ToString() + ". Informe um valor válido para o parametro CNPJ.\r\n\r\n");
                        retorno = false;
                    }
                    else
                        if (!validaCnpj(vlChave))
                        {
                            erro++;
                            strErro.Append("##" + erro.ToString() + ". CNPJ (" + vlChave + ") informado na chave de parametros é inválido.\r\n\r\n");
                            retorno = false;
                        }
                }
                catch
                {
                    erro++;
                    strErro.Append("##" + erro.ToString() + ". Parametro 'CNPJ' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    retorno = false;
                }

                try
                {
                    vlChave = regChave.GetValue("DacteLogo").ToString();
                    // File.Exists returns false for an empty string, so an empty DacteLogo is
                    // reported as a path not located rather than as a missing parameter.
                    if (!System.IO.File.Exists(vlChave))
                    {
                        erro++;
                        strErro.Append("##" + erro.ToString() + ". Path '" + vlChave + " para logomarca não localizado.'\r\n\r\n");
                        retorno = false;
                    }
                }
                catch
                {
                    erro++;
                    strErro.Append("##" + erro.ToString() + ". Parametro 'DacteLogo' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    retorno = false;
                }

                try
                {
                    // DataPacket and DataPacket-FS are checked the same way, each as a path to an
                    // existing file.
                    vlChave = regChave.GetValue("DataPacket").ToString();
                    if (!System.IO.File.Exists(vlChave))
                    {
                        erro++;
                        strErro.Append("##" + erro.ToString() + ". Path '" + vlChave + "' do arquivo XTR não localizado.'\r\nVerificar parametro 'DataPacket'\r\n\r\n");
                        retorno = false;
                    }
                }
                catch
                {
                    erro++;
                    strErro.Append("##" + erro.ToString() + ". Parametro 'DataPacket' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    retorno = false;
                }

                try
                {
                    vlChave = regChave.GetValue("DataPacket-FS").ToString();
                    if (!System.IO.File.Exists(vlChave))
                    {
                        erro++;
                        strErro.Append("##" + erro.ToString() + ". Path '" + vlChave + "' do arquivo XTR não localizado.'\r\nVerificar parametro 'DataPacket-FS'\r\n\r\n");
                        retorno = false;
                    }
                }
                catch
                {
                    erro++;
                    strErro.Append("##" + erro.ToString() + ". Parametro 'DataPacket-FS' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    retorno = false;
                }

                try
                {
                    // Any non-empty value passes; AssinarXML passes "xxx" on as an empty string
                    // and any other value as it is.
                    vlChave = regChave.GetValue("NoSerieCertificado").ToString();
                    if (vlChave == string.Empty)
                    {
                        erro++;
                        strErro.Append("##" + erro.ToString() + ". Valor inválido para o parametro 'NoSerieCertificado'. Valores esperados:\r\nxxx - Solicita a escolha do certificado;\r\n[numero serie] - Utiliza o certificado identificado pelo numero de serie.\r\n\r\n");
                        retorno = false;
                    }
                }
                catch
                {
                    erro++;
                    strErro.Append("##" + erro.ToString() + ". Parametro 'NoSerieCertificado' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    retorno = false;
                }

                try
                {
                    // PathPrincipal must contain a cte folder. The later checks read PathPrincipal
                    // again for each subfolder, so a missing value is reported nine times, once
                    // per folder.
                    vlChave = regChave.GetValue("PathPrincipal").ToString();
                    if (!System.IO.Directory.Exists(vlChave + "\\cte"))
                    {
                        erro++;
                        strErro.Append("##" + erro.ToString() + ". Diretório '" + vlChave + "\\cte' não localizado.\r\n\r\n");
                        retorno = false;
                    }
                }
                catch
                {
                    erro++;
                    strErro.Append("##" + erro.ToString() + ". Parametro 'PathPrincipal' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    retorno = false;
                }

                try
                {
                    // val-ASS, val-MD5 and VerProc are only checked for being non-empty;
                    // ChaveAcessoCTe later compares VerProc with "1.04" and "2.00".
                    vlChave = regChave.GetValue("val-ASS").ToString();
                    if (vlChave == string.Empty)
                    {
                        erro++;
                        strErro.Append("##" + erro.ToString() + ". Valor inválido para o parametro 'Val-ASS'. Contate o administrador de sistemas.\r\n\r\n");
                        retorno = false;
                    }
                }
                catch
                {
                    erro++;
                    strErro.Append("##" + erro.ToString() + ". Parametro 'Val-ASS' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    retorno = false;
                }

                try
                {
                    vlChave = regChave.GetValue("val-MD5").ToString();
                    if (vlChave == string.Empty)
                    {
                        erro++;
                        strErro.Append("##" + erro.ToString() + ". Valor inválido para o parametro 'Val-MD5'. Contate o administrador de sistemas.\r\n\r\n");
                        retorno = false;
                    }
                }
                catch
                {
                    erro++;
                    strErro.Append("##" + erro.ToString() + ". Parametro 'Val-MD5' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    retorno = false;
                }

                try
                {
                    vlChave = regChave.GetValue("VerProc").ToString();
                    if (vlChave == string.Empty)
                    {
                        erro++;
                        strErro.Append("##" + erro.ToString() + ". Valor inválido para o parametro 'VerProc'. Contate o administrador de sistemas.\r\n\r\n");
                        retorno = false;
                    }
                }
                catch
                {
                    erro++;
                    strErro.Append("##" + erro.ToString() + ". Parametro 'VerProc' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    retorno = false;
                }

                try
                {
                    // From here values come from the eMail subkey; Porta is only checked for being
                    // non-empty, so any non-empty text passes.
                    vlChave = regChaveMail.GetValue("Porta").ToString();
                    if (vlChave == string.Empty)
                    {
                        erro++;
                        strErro.Append("##" + erro.ToString() + ". Valor inválido para o parametro 'cte\\eMail\\Porta'. Contate o administrador de sistemas.\r\n\r\n");
                        retorno = false;
                    }
                }
                catch
                {
                    erro++;
                    strErro.Append("##" + erro.ToString() + ". Parametro 'cte\\eMail\\Porta' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    retorno = false;
                }

                try
                {
                    vlChave = regChaveMail.GetValue("eMail").ToString();
                    if (vlChave == string.Empty)
                    {
                        erro++;
                        strErro.Append("##" + erro.ToString() + ". Valor inválido para o parametro 'cte\\eMail\\eMail'. Contate o administrador de sistemas.\r\n\r\n");
                        retorno = false;
                    }
                }
                catch
                {
                    erro++;
                    strErro.Append("##" + erro.ToString() + ". Parametro 'cte\\eMail\\eMail' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    retorno = false;
                }

                try
                {
                    vlChave = regChaveMail.GetValue("NomeExibicao").ToString();
                    if (vlChave == string.Empty)
                    {
                        erro++;
                        strErro.Append("##" + erro.ToString() + ". Valor inválido para o parametro 'cte\\eMail\\NomeExibicao'. Contate o administrador de sistemas.\r\n\r\n");
                        retorno = false;
                    }
                }
                catch
                {
                    erro++;
                    strErro.Append("##" + erro.ToString() + ". Parametro 'cte\\eMail\\NomeExibicao' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    retorno = false;
                }

                try
                {
                    vlChave = regChaveMail.GetValue("Senha").ToString();
                    if (vlChave == string.Empty)
                    {
                        erro++;
                        strErro.Append("##" + erro.ToString() + ". Valor inválido para o parametro 'cte\\eMail\\Senha'. Contate o administrador de sistemas.\r\n\r\n");
                        retorno = false;
                    }
                }
                catch
                {
                    erro++;
                    strErro.Append("##" + erro.ToString() + ". Parametro 'cte\\eMail\\Senha' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    retorno = false;
                }

                try
                {
                    vlChave = regChaveMail.GetValue("ServidorSMTP").ToString();
                    if (vlChave == string.Empty)
                    {
                        erro++;
                        strErro.Append("##" + erro.ToString() + ". Valor inválido para o parametro 'cte\\eMail\\ServidorSMTP'. Contate o administrador de sistemas.\r\n\r\n");
                        retorno = false;
                    }
                }
                catch
                {
                    erro++;
                    strErro.Append("##" + erro.ToString() + ". Parametro 'cte\\eMail\\ServidorSMTP' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    retorno = false;
                }

                try
                {
                    vlChave = regChaveMail.GetValue("SSL").ToString();
                    // SSL, like AtivaTrace, must be exactly "0" or "1".
                    if (vlChave != "0" & vlChave != "1")
                    {
                        erro++;
                        strErro.Append("##" + erro.ToString() + ". Valor inválido para o parametro 'cte\\eMail\\SSL'.\n Valores válidos:\r\n0 - Desativado;\r\n1 - Ativado.\r\n\r\n");
                        retorno = false;
                    }
                }
                catch
                {
                    erro++;
                    strErro.Append("##" + erro.ToString() + ". Parametro 'cte\\eMail\\SSL' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    retorno = false;
                }

                try
                {
                    vlChave = regChave.GetValue("PathPrincipal").ToString();
                    // The folder tree below PathPrincipal is checked one folder at a time:
                    // cte\arquivos with its assinado, gerados and procCTe subfolders, cte\lotes
                    // with transmitidos, then cte\retornos and cte\schemas. Each missing folder
                    // gets its own message; nothing is created.
                    if (!System.IO.Directory.Exists(vlChave + "\\cte\\arquivos"))
                    {
                        erro++;
                        strErro.Append("##" + erro.ToString() + ". Diretório '" + vlChave + "\\cte\\arquivos' não localizado.\r\n\r\n");
                        retorno = false;
                    }
                }
                catch
                {
                    erro++;
                    strErro.Append("##" + erro.ToString() + ". Parametro 'PathPrincipal' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    retorno = false;
                }

                try
                {
                    vlChave = regChave.GetValue("PathPrincipal").ToString();
                    if (!System.IO.Directory.Exists(vlChave + "\\cte\\arquivos\\assinado"))
                    {
                        erro++;
                        strErro.Append("##" + erro.ToString() + ". Diretório '" + vlChave + "\\cte\\arquivos\\assinado' não localizado.\r\n\r\n");
                        retorno = false;
                    }
                }
                catch
                {
                    erro++;
                    strErro.Append("##" + erro.ToString() + ". Parametro 'PathPrincipal' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    retorno = false;
                }

                try
                {
                    vlChave = regChave.GetValue("PathPrincipal").ToString();
                    if (!System.IO.Directory.Exists(vlChave + "\\cte\\arquivos\\gerados"))
                    {
                        erro++;
                        strErro.Append("##" + erro.ToString() + ". Diretório '" + vlChave + "\\cte\\arquivos\\gerados' não localizado.\r\n\r\n");
                        retorno = false;
                    }
                }
                catch
                {
                    erro++;
                    strErro.Append("##" + erro.ToString() + ". Parametro 'PathPrincipal' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    retorno = false;
                }

                try
                {
                    vlChave = regChave.GetValue("PathPrincipal").ToString();
                    if (!System.IO.Directory.Exists(vlChave + "\\cte\\arquivos\\procCTe"))
                    {
                        erro++;
                        strErro.Append("##" + erro.ToString() + ". Diretório '" + vlChave + "\\cte\\arquivos\\procCTe' não localizado.\r\n\r\n");
                        retorno = false;
                    }
                }
                catch
                {
                    erro++;
                    strErro.Append("##" + erro.ToString() + ". Parametro 'PathPrincipal' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    retorno = false;
                }

                try
                {
                    vlChave = regChave.GetValue("PathPrincipal").ToString();
                    if (!System.IO.Directory.Exists(vlChave + "\\cte\\lotes"))
                    {
                        erro++;
                        strErro.Append("##" + erro.ToString() + ". Diretório '" + vlChave + "\\cte\\lotes' não localizado.\r\n\r\n");
                        retorno = false;
                    }
                }
                catch
                {
                    erro++;
                    strErro.Append("##" + erro.ToString() + ". Parametro 'PathPrincipal' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    retorno = false;
                }

                try
                {
                    vlChave = regChave.GetValue("PathPrincipal").ToString();
                    if (!System.IO.Directory.Exists(vlChave + "\\cte\\lotes\\transmitidos"))
                    {
                        erro++;
                        strErro.Append("##" + erro.ToString() + ". Diretório '" + vlChave + "\\cte\\lotes\\transmitidos' não localizado.\r\n\r\n");
                        retorno = false;
                    }
                }
                catch
                {
                    erro++;
                    strErro.Append("##" + erro.ToString() + ". Parametro 'PathPrincipal' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    retorno = false;
                }

                try
                {
                    vlChave = regChave.GetValue("PathPrincipal").ToString();
                    if (!System.IO.Directory.Exists(vlChave + "\\cte\\retornos"))
                    {
                        erro++;
                        strErro.Append("##" + erro.ToString() + ". Diretório '" + vlChave + "\\cte\\retornos' não localizado.\r\n\r\n");
                        retorno = false;
                    }
                }
                catch
                {
                    erro++;
                    strErro.Append("##" + erro.ToString() + ". Parametro 'PathPrincipal' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    retorno = false;
                }

                try
                {
                    vlChave = regChave.GetValue("PathPrincipal").ToString();
                    if (!System.IO.Directory.Exists(vlChave + "\\cte\\schemas"))
                    {
                        erro++;
                        strErro.Append("##" + erro.ToString() + ". Diretório '" + vlChave + "\\cte\\schemas' não localizado.\r\n\r\n");
                        retorno = false;
                    }
                }
                catch
                {
                    erro++;
                    strErro.Append("##" + erro.ToString() + ". Parametro 'PathPrincipal' não foi localizado.\r\nAtualize a chave de parametros para esta versão.\r\n\r\n");
                    retorno = false;
                }

                // The dialog appears only when at least one check failed; the error count heads
                // the text and the collected messages follow. ShowDialog blocks until the user
                // closes it.
                if (erro > 0)
                {
                    frmMsg formMsg = new frmMsg();
                    formMsg.Text = "Validação - Alerta";
                    formMsg.txtMsg.Text = "Atenção! " + erro.ToString() + " erro(s) identificado(s).\r\n\r\n";
                    formMsg.txtMsg.Text = formMsg.txtMsg.Text + strErro.ToString();
                    formMsg.txtMsg.SelectionLength = 0;
                    formMsg.ShowDialog();
                }
            }
            finally
            {
                if (regChave != null) regChave.Close();
            }
            return retorno;
        }

        /// <summary>
        /// Replaces each accented letter in comAcentos with the letter at the same index in
        /// semAcentos; both strings hold 46 characters and must stay aligned position by position
        /// when edited. Characters not listed are left unchanged.
        /// </summary>
        private static string retiraAcentos(string texto)
        {
            string comAcentos = "ÄÅÁÂÀÃäáâàãÉÊËÈéêëèÍÎÏÌíîïìÖÓÔÒÕöóôòõÜÚÛüúûùÇç";
            string semAcentos = "AAAAAAaaaaaEEEEeeeeIIIIiiiiOOOOOoooooUUUuuuuCc";

            for (int i = 0; i < comAcentos.Length; i++)
            {
                // Order of the replacements does not matter because no letter in semAcentos
                // appears in comAcentos.
                texto = texto.Replace(comAcentos[i].ToString(), semAcentos[i].ToString());
            }
            return texto;
        }

        /// <summary>
        /// Removes punctuation used in masked numbers and dates, then trims and strips accents. For
        /// example, "12.345.678/0001-90" becomes "12345678000190".
        /// </summary>
        public static string LimpaTexto(string strTexto)
        {
            // null is treated as empty, so the method returns "" instead of throwing.
            string strRetorno = strTexto ?? string.Empty;
            if (strRetorno != string.Empty)
            {
                // Spaces inside the text are kept and only these punctuation characters go, so
                // "(11) 2345-6789" becomes "11 23456789".
                strRetorno = strRetorno.Replace("-", string.Empty);
                strRetorno = strRetorno.Replace(".", string.Empty);
                strRetorno = strRetorno.Replace("/", string.Empty);
                strRetorno = strRetorno.Replace("(", string.Empty);
                strRetorno = strRetorno.Replace(")", string.Empty);
                strRetorno = strRetorno.Replace("*", string.Empty);
                strRetorno = strRetorno.Replace("@", string.Empty);
                strRetorno = strRetorno.Replace("#", string.Empty);
                strRetorno = strRetorno.Replace("$", string.Empty);
                strRetorno = strRetorno.Replace("$", string.Empty);
                strRetorno = strRetorno.Replace("~", string.Empty);
                strRetorno = strRetorno.Replace("^", string.Empty);
                strRetorno = strRetorno.Replace("`", string.Empty);
                strRetorno = strRetorno.Replace("´", string.Empty);
                strRetorno = strRetorno.Replace("&", string.Empty);
            }
            // Trim runs after the removals, so " -12 " ends as "12".
            return retiraAcentos(strRetorno.Trim());
        }

        public static string RetiraCaracteres(string texto)
        {
            // Escapes the five XML special characters so the text can sit inside an element or
            // attribute value, then trims it. null gives "".
            string strRetorno = texto ?? string.Empty;
            if (strRetorno != string.Empty)
            {
                // & must be replaced first; otherwise the & in each entity added below would be
                // escaped again, turning "<" into "&amp;lt;". Text that is already escaped is
                // escaped a second time, so "&amp;" becomes "&amp;amp;".
                strRetorno = strRetorno.Replace("&", "&amp;");
                strRetorno = strRetorno.Replace("<", "&lt;");
                strRetorno = strRetorno.Replace(">", "&gt;");
                strRetorno = strRetorno.Replace("\"", "&quot;");
                strRetorno = strRetorno.Replace("'", "&#39;");
            }
            return strRetorno.Trim();
        }

        /// <summary>
        /// When texto is longer than digitos, the cut keeps digitos - 1 characters, so ("ABCDEFG",
        /// 5) gives "ABCD"; text of length digitos or less is returned whole. null texto throws,
        /// and digitos of 0 with non-empty text makes Substring throw.
        /// </summary>
        public static string CortaTexto(string texto, int digitos)
        {
            if (texto.Length > digitos)
                return texto.Substring(0, digitos - 1);
            else
                return texto;
        }

        /// <summary>
        /// Keeps the last digitos characters when texto is longer, so ("123456789", 4) gives
        /// "6789"; shorter or equal text is returned unchanged, and null texto throws.
        /// </summary>
        public static string CortaTextoEsquerda(string texto, int digitos)
        {
            if (texto.Length > digitos)
                return texto.Substring(texto.Length - digitos, digitos);
            else
                return texto;
        }

        /// <summary>
        /// Formats a numeric string with exactly decimais decimal places and a '.' separator
        /// whatever the current culture. Under a culture using ',', "12.5" with 2 decimals becomes
        /// "12,5", parses to 12.5, formats as "12,50" and is returned as "12.50". null valor throws
        /// before the try is entered.
        /// </summary>
        public static string FormataValor(string valor, int decimais)
        {
            // Whitespace-only input counts as blank and is formatted as zero, e.g. "0.00" for 2
            // decimals.
            if (valor.Trim() == string.Empty)
                valor = "0";

            string strMascara = string.Empty;
            try
            {
                // Builds the digit mask; decimais 3 gives "000" and so the format "{0:0.000}".
                for (int intCont = 0; intCont < decimais; intCont++)
                    strMascara += "0";

                // '.' is swapped for the current culture's decimal separator before parsing. A ','
                // in the result is turned back into '.'.
                return String.Format("{0:0." + strMascara + "}", Convert.ToDouble(valor.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator))).Replace(",", ".");
            }
            catch (Exception)
            {
                // On a parse failure the user is warned and the input is returned unformatted, so
                // callers can get back text that is not a number.
                MessageBox.Show("Problemas ao formatar valor!", "NF-e\r\n" + valor, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return valor;
            }
        }

        /// <summary>
        /// Returns the text between the first &lt;tag ...&gt; and its closing &lt;/tag&gt;,
        /// trimmed; for "&lt;cStat&gt;100&lt;/cStat&gt;" and "cStat" it returns "100", and with no
        /// match it returns "". The lazy match stops at the first closing tag, and '.' does not
        /// match a newline, so content spread over lines is not found. tag goes into the pattern as
        /// it is, so it must not contain regex metacharacters.
        /// </summary>
        public static string RetornaValorTag(string xml, string tag)
        {
            System.Text.RegularExpressions.Regex oRegExp = new System.Text.RegularExpressions.Regex("<" + tag + "\\b[^>]*>(.*?)</" + tag + ">");
            Match oMatch = oRegExp.Match(xml);

            // Only the literal "<tag>" is removed, so when the opening tag carries attributes its
            // text remains at the start of the result.
            return oMatch.Value.Replace("</" + tag + ">", string.Empty).Replace("<" + tag + ">", string.Empty).Trim();
        }

        /// <summary>
        /// Signs the XML file at pathArquivo with the certificate found by serial number, using
        /// tagUri as the element to sign. On success the signed copy is written to
        /// assinado\&lt;name&gt;-assinado.xml beside the file and the original is moved to
        /// gerados\&lt;name&gt;.xml; on failure the files are left where they are. Returns the
        /// signer's result message, or a file-not-found text when pathArquivo does not exist.
        /// </summary>
        public string AssinarXML(string pathArquivo, string noSerieCert, string tagUri)
        {
            if (!File.Exists(pathArquivo))
                return "Arquivo inexistente!\r\n" + pathArquivo;

            StreamReader sw = File.OpenText(pathArquivo);
            string xmlString = sw.ReadToEnd();
            sw.Close();

            AssinaturaDigital assDig = new AssinaturaDigital();
            X509Certificate2 cert = new X509Certificate2();
            Certificado certificado = new Certificado();
            // "xxx" is passed as an empty string, the value ValidaRegistro's message describes as
            // asking the user to choose a certificate.
            cert = certificado.BuscaNroSerie(noSerieCert == "xxx" ? string.Empty : noSerieCert, false,false);

            // Assinar works on the string already read, and a return of 0 is the only case in
            // which files are written or moved.
            int intRetorno = assDig.Assinar(xmlString, tagUri, cert);

            if (intRetorno == 0)
            {
                StreamWriter stwArquivo;

                // Splits the path at its last backslash: for "C:\cte\arquivos\123.xml" the base is
                // "C:\cte\arquivos\" and, after the last four characters are dropped, the name is
                // "123". The path must therefore end with a four-character extension such as
                // ".xml".
                string strDirBase = pathArquivo.Substring(0, pathArquivo.LastIndexOf("\\") + 1).Trim();
                string strChave = pathArquivo.Substring(pathArquivo.LastIndexOf("\\") + 1, pathArquivo.Length - 4 - (pathArquivo.LastIndexOf("\\") + 1)).Trim();

                // An existing signed copy with the same name is deleted and written anew.
                if (File.Exists(strDirBase + "assinado\\" + strChave + "-assinado.xml")) File.Delete(strDirBase + "assinado\\" + strChave + "-assinado.xml");
                stwArquivo = File.CreateText(strDirBase + "assinado\\" + strChave + "-assinado.xml");
                stwArquivo.Write(assDig.XMLStringAssinado);
                stwArquivo.Close();
                stwArquivo.Dispose();

                // File.Move fails when the destination exists, so an earlier file of the same name
                // in gerados is deleted first. The assinado and gerados folders must already
                // exist; they are among the folders ValidaRegistro requires under cte\arquivos.
                if (File.Exists(strDirBase + "\\gerados\\" + strChave + ".xml")) File.Delete(strDirBase + "\\gerados\\" + strChave + ".xml");
                File.Move(pathArquivo, strDirBase + "\\gerados\\" + strChave + ".xml");
            }
            return assDig.mensagemResultado;
        }

        /// <summary>
        /// Validates pathXML against pathSchema under the CT-e namespace and returns false if any
        /// schema error was reported. The errors themselves are not returned;
        /// reader_ValidationEventHandler appends them to retValidacao.txt.
        /// </summary>
        public bool ValidarXML(string pathXML, string pathSchema)
        {
            // Must be reset before reading: ret is static and would otherwise still hold false
            // from an earlier failed validation.
            ret = true;
            XmlValidatingReader reader = new XmlValidatingReader(new XmlTextReader(new StreamReader(pathXML)));
            // The reader keeps its default resolver: without one, Mono's reader leaves the schemas unused.

            XmlSchemaCollection myschema = new XmlSchemaCollection();
            myschema.Add("http://www.portalfiscal.inf.br/cte", pathSchema);
            reader.Schemas.Add(myschema);

            // With a handler attached, schema errors are reported through it and reading
            // continues; without one, the first error would throw out of Read. XML that is not
            // well formed still throws rather than reaching the handler.
            reader.ValidationEventHandler += new ValidationEventHandler(reader_ValidationEventHandler);

            // Read XML Data
            while (reader.Read()) { }
            // Reading to the end is what runs the validation, so by this point ret reflects every
            // error found.
            reader.Close();
            // True only when the handler was never called during this read.
            return ret;
        }

        /// <summary>
        /// Appends each error with its line and column to cte\retornos\retValidacao.txt. Nothing
        /// here clears that file, so earlier runs stay in it. If PathPrincipal is empty, the
        /// application folder is used instead. The key is opened read-only: under Mono, closing a
        /// second writable handle would empty ValidarArquivoXML's own.
        /// </summary>
        private static void reader_ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            // Opened again on each error; a missing cte key or PathPrincipal value throws here,
            // from inside reader.Read, and so out of ValidarXML.
            RegistryKey chave = Registry.CurrentUser.OpenSubKey("cte");
            string filePath = (chave.GetValue("PathPrincipal").ToString() == string.Empty ? Application.StartupPath : chave.GetValue("PathPrincipal").ToString()) + "\\cte\\retornos\\retValidacao.txt";
            // Set before the file is written, so the result is false even if writing the log
            // fails.
            ret = false;
            StreamWriter sw = new StreamWriter(filePath, true);
            // The message goes through TirarAcentos first. The file is opened for append and
            // created if missing, but the retornos folder must already exist.
            sw.WriteLine("* " + TirarAcentos(e.Exception.Message));
            sw.WriteLine("Posicao: " + e.Exception.LinePosition.ToString());
            sw.WriteLine("Linha: " + e.Exception.LineNumber.ToString());
            sw.Close();
            chave.Close();
        }

        /// <summary>
        /// Tira os acentos das strings
        /// </summary>
        /// <param name="texto">String contendo os acentos</param>
        /// <returns>String retornada sem os acentos</returns>
        public static string TirarAcentos(string texto)
        {
            // Copies texto one character at a time, replacing each accented vowel or ç from its
            // list with the plain letter and copying anything else unchanged. Its list differs
            // from retiraAcentos: it has no Å and no circumflex forms of i, o and u, so "ô" passes
            // through here but becomes "o" in LimpaTexto. null texto throws.
            string textoSemAcento = "";
            for (int i = 0; i < texto.Length; i++)
            {
                if (texto[i].ToString() == "ã") textoSemAcento += "a";
                else if (texto[i].ToString() == "á") textoSemAcento += "a";
                else if (texto[i].ToString() == "à") textoSemAcento += "a";
                else if (texto[i].ToString() == "â") textoSemAcento += "a";
                else if (texto[i].ToString() == "ä") textoSemAcento += "a";
                else if (texto[i].ToString() == "é") textoSemAcento += "e";
                else if (texto[i].ToString() == "è") textoSemAcento += "e";
                else if (texto[i].ToString() == "ê") textoSemAcento += "e";
                else if (texto[i].ToString() == "ë") textoSemAcento += "e";
                else if (texto[i].ToString() == "í") textoSemAcento += "i";
                else if (texto[i].ToString() == "ì") textoSemAcento += "i";
                else if (texto[i].ToString() == "ï") textoSemAcento += "i";
                else if (texto[i].ToString() == "õ") textoSemAcento += "o";
                else if (texto[i].ToString() == "ó") textoSemAcento += "o";
                else if (texto[i].ToString() == "ò") textoSemAcento += "o";
                else if (texto[i].ToString() == "ö") textoSemAcento += "o";
                else if (texto[i].ToString() == "ú") textoSemAcento += "u";
                else if (texto[i].ToString() == "ù") textoSemAcento += "u";
                else if (texto[i].ToString() == "ü") textoSemAcento += "u";
                else if (texto[i].ToString() == "ç") textoSemAcento += "c";
                else if (texto[i].ToString() == "Ã") textoSemAcento += "A";
                else if (texto[i].ToString() == "Á") textoSemAcento += "A";
                else if (texto[i].ToString() == "À") textoSemAcento += "A";
                else if (texto[i].ToString() == "Â") textoSemAcento += "A";
                else if (texto[i].ToString() == "Ä") textoSemAcento += "A";
                else if (texto[i].ToString() == "É") textoSemAcento += "E";
                else if (texto[i].ToString() == "È") textoSemAcento += "E";
                else if (texto[i].ToString() == "Ê") textoSemAcento += "E";
                else if (texto[i].ToString() == "Ë") textoSemAcento += "E";
                else if (texto[i].ToString() == "Í") textoSemAcento += "I";
                else if (texto[i].ToString() == "Ì") textoSemAcento += "I";
                else if (texto[i].ToString() == "Ï") textoSemAcento += "I";
                else if (texto[i].ToString() == "Õ") textoSemAcento += "O";
                else if (texto[i].ToString() == "Ó") textoSemAcento += "O";
                else if (texto[i].ToString() == "Ò") textoSemAcento += "O";
                else if (texto[i].ToString() == "Ö") textoSemAcento += "O";
                else if (texto[i].ToString() == "Ú") textoSemAcento += "U";
                else if (texto[i].ToString() == "Ù") textoSemAcento += "U";
                else if (texto[i].ToString() == "Ü") textoSemAcento += "U";
                else if (texto[i].ToString() == "Ç") textoSemAcento += "C";
                else textoSemAcento += texto[i];
            }
            return textoSemAcento;
        }

        /// <summary>
        /// Reads the named value under HKCU\cte as a string. When the key or the value is missing,
        /// the user is warned with the exception text and chDefault is returned; a value that
        /// exists but is empty is returned as "" without a warning.
        /// </summary>
        public static string ParametroConfig(string chave, string chDefault)
        {
            String vlChave = string.Empty;
            // Opened read-only and closed in the finally block, including after the warning is
            // shown.
            RegistryKey regChave = Registry.CurrentUser.OpenSubKey("cte");
            try
            {
                try
                {
                    vlChave = regChave.GetValue(chave).ToString();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("ATENÇÃO! Não foi encontrado a chave de registro " + "cte\\" + chave + ".\r\nIsto pode causar sérios problemas de configuração.\r\n" + ex, "CT-e", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    vlChave = chDefault;
                }
            }
            finally
            {
                if (regChave != null) regChave.Close();
            }
            return vlChave;
        }

        /// <summary>
        /// Builds the CT-e access key as 43 digits plus a modulo-11 check digit. The layout is
        /// chosen by the VerProc registry value: "1.04" and "2.00" put the emission form fEmi
        /// before an 8-digit codNum, any other value puts a 9-digit codNum there with no fEmi. cUF
        /// must be two characters and cnpjEmissor must clean to 14 digits to keep the total at 43.
        /// </summary>
        public static string ChaveAcessoCTe(string cUF, string dtEmissao, string cnpjEmissor, int modelo, int serie, int noCTe, string fEmi, int codNum)
        {
            /*
                * Concatenar Código dos UF do emitente do Cupom Fiscal com os números: cUF
                * AAMM da data de emissão do  Cupom Fiscal
                * CNPJ do emitente do Cupom Fiscal
                * modelo do CTe
                * Série da NF-e
                * Número da NF-e
                * Tipo de Emissão
                * Código Numérico
                * DV
                */

            RegistryKey chave;
            // Fallback used when VerProc cannot be read; with it the second layout, without fEmi,
            // is taken.
            string vlVersao = "1.03";
            try
            {
                chave = Registry.CurrentUser.OpenSubKey("cte");
                // A missing cte key or VerProc value makes this throw, which leaves the default in
                // place after the warning.
                vlVersao = chave.GetValue("VerProc").ToString();
            }
            catch (Exception e)
            {
                MessageBox.Show("ATENÇÃO! Não foi encontrado a chave de registro " + "cte\\VerProc.\r\nIsto pode causar sérios problemas de configuração.\r\n" + "Versao padrão selecionada(CT-e 1.03)" + e, "CT-e", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            if (vlVersao.Equals("1.04") || vlVersao.Equals("2.00"))
            {
                // dtEmissao in YYYY-MM-DD form cleans to YYYYMMDD, and Substring(2, 4) takes YYMM;
                // a date not starting with a four-digit year gives other digits, and one under six
                // characters after cleaning throws. fEmi is a string, so the D1 format has no
                // effect and it must already be one character. Numbers wider than their field
                // lengthen the key, which DigitoModulo11 then rejects.
                string strChaveCTe = cUF // código do Estado 2 posições
                    + LimpaTexto(dtEmissao).Substring(2, 4) // AAMM 4 posições
                    + LimpaTexto(cnpjEmissor) // CNPJ 14 posições
                    + string.Format("{0:D2}", modelo) // modelo do CT-e 2 posições
                    + string.Format("{0:D3}", serie) // Série 3 posições
                    + string.Format("{0:D9}", noCTe) // Número da CT-e 9 posições
                    + string.Format("{0:D1}", fEmi) // forma de emissão da CT-e 1 posição
                    + string.Format("{0:D8}", codNum);
                // 2 + 4 + 14 + 2 + 3 + 9 + 1 + 8 = 43 digits reach the check digit.
                return strChaveCTe + DigitoModulo11(strChaveCTe);    
            }
            else 
            {
                // Same fields without fEmi and with codNum padded to 9 digits: 2 + 4 + 14 + 2 + 3
                // + 9 + 9 = 43.
                string strChaveCTe = cUF // código do Estado 2 posições
                    + LimpaTexto(dtEmissao).Substring(2, 4) // AAMM 4 posições
                    + LimpaTexto(cnpjEmissor) // CNPJ 14 posições
                    + string.Format("{0:D2}", modelo) // modelo do CT-e 2 posições
                    + string.Format("{0:D3}", serie) // Série 3 posições
                    + string.Format("{0:D9}", noCTe) // Número da CT-e 9 posições
                    + string.Format("{0:D9}", codNum);
                return strChaveCTe + DigitoModulo11(strChaveCTe);
            }

            
        }

        /// <summary>
        /// Computes the modulo-11 check digit of a string of up to 43 digits. Digits are weighted
        /// from the right with 2 to 9 repeating; (sum * 10) % 11 equals 11 minus the sum's
        /// remainder, with remainders 0 and 1 giving 0. For "123": 3*2 + 2*3 + 1*4 = 16, 160 % 11 =
        /// 6, and 11 - 16 % 11 = 6 as well.
        /// </summary>
        private static int DigitoModulo11(string chave)
        {
            // 43 weights, one per possible digit, which is why longer input is refused below.
            int[] vetorMultiplicador = new int[] { 2, 3, 4, 5, 6, 7, 8, 9, 2, 3, 4, 5, 6, 7, 8, 9, 2, 3, 4, 5, 6, 7, 8, 9, 2, 3, 4, 5, 6, 7, 8, 9, 2, 3, 4, 5, 6, 7, 8, 9, 2, 3, 4 };
            string strNumeroChave = chave;
            if (strNumeroChave.Length > 43)
                throw new Exception("Número não suportado pela função!");
            int intSomaRetorno = 0;
            int intCont2 = 0;
            // intCont walks the string from its last digit while intCont2 walks the weights from
            // the first, so the rightmost digit always gets weight 2. A non-digit character makes
            // Convert.ToInt32 throw.
            for (int intCont = strNumeroChave.Length - 1; intCont >= 0; intCont--)
            {
                intSomaRetorno += Convert.ToInt32(strNumeroChave[intCont].ToString()) * vetorMultiplicador[intCont2];
                intCont2++;
            }
            int DigitoRetorno = (intSomaRetorno * 10) % 11;
            int digito = DigitoRetorno;
            // Only 10 can reach this test, from a remainder of 1; it becomes 0, the same digit a
            // remainder of 0 gives.
            if (digito >= 10) digito = 0;

            return digito;
        }
    }
}

/*
 * Exposes the XSD schemas embedded in the assembly as strings, one read-only property per file.
 * Every property calls Ler with its own name, and each access opens the resource stream again and
 * reads it whole. Nothing is cached, so repeated access repeats the read.
 */
using System.IO;

namespace NF_e_lib.Properties
{
    /// <summary>
    /// Os esquemas XSD da SEFAZ usados na validação, embutidos como arquivos .xsd (pasta
    /// Resources), cada um lido pelo nome da propriedade.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Appends .xsd to the name and asks this assembly for that manifest resource, so the name
        /// must match the embedded resource name exactly, case included. When none matches, the
        /// stream is null and the StreamReader constructor throws ArgumentNullException. After
        /// ReadToEnd, disposing the reader closes the stream.
        /// </summary>
        static string Ler(string nome)
        {
            using (var reader = new StreamReader(typeof(Resources).Assembly.GetManifestResourceStream(nome + ".xsd")))
                return reader.ReadToEnd();
        }

        /// <summary>
        /// Each property name doubles as the resource name, so renaming one without renaming the
        /// embedded file makes its getter throw.
        /// </summary>
        internal static string CCe_v1_00 { get { return Ler("CCe_v1_00"); } }
        internal static string cancNFe_v1_07 { get { return Ler("cancNFe_v1_07"); } }
        internal static string cancNFe_v2_00 { get { return Ler("cancNFe_v2_00"); } }
        internal static string envEventoCancNFe_v1_00 { get { return Ler("envEventoCancNFe_v1_00"); } }
        internal static string inutNFe_v1_07 { get { return Ler("inutNFe_v1_07"); } }
        internal static string inutNFe_v2_00 { get { return Ler("inutNFe_v2_00"); } }
        internal static string inutNFe_v3_10 { get { return Ler("inutNFe_v3_10"); } }
        internal static string leiauteCCe_v1_00 { get { return Ler("leiauteCCe_v1_00"); } }
        internal static string leiauteCancNFe_v1_07 { get { return Ler("leiauteCancNFe_v1_07"); } }
        internal static string leiauteCancNFe_v2_00 { get { return Ler("leiauteCancNFe_v2_00"); } }
        internal static string leiauteEventoCancNFe_v1_00 { get { return Ler("leiauteEventoCancNFe_v1_00"); } }
        internal static string leiauteInutNFe_v1_07 { get { return Ler("leiauteInutNFe_v1_07"); } }
        internal static string leiauteInutNFe_v2_00 { get { return Ler("leiauteInutNFe_v2_00"); } }
        internal static string leiauteInutNFe_v3_10 { get { return Ler("leiauteInutNFe_v3_10"); } }
        internal static string leiauteNFe_v1_10 { get { return Ler("leiauteNFe_v1_10"); } }
        internal static string leiauteNFe_v2_00 { get { return Ler("leiauteNFe_v2_00"); } }
        internal static string leiauteNFe_v3_10 { get { return Ler("leiauteNFe_v3_10"); } }
        internal static string nfe_v1_10 { get { return Ler("nfe_v1_10"); } }
        internal static string nfe_v2_00 { get { return Ler("nfe_v2_00"); } }
        internal static string nfe_v3_10 { get { return Ler("nfe_v3_10"); } }
        internal static string tiposBasico_v1_02 { get { return Ler("tiposBasico_v1_02"); } }
        internal static string tiposBasico_v1_03 { get { return Ler("tiposBasico_v1_03"); } }
        internal static string tiposBasico_v3_10 { get { return Ler("tiposBasico_v3_10"); } }
        internal static string xmldsig_core_schema_v1_01 { get { return Ler("xmldsig_core_schema_v1_01"); } }
    }
}

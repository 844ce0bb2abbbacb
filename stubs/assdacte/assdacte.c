/* Stand-in for the native assdacte.dll and cte.dll (a DACTE/CC-e renderer and printer, Windows-only, not to be had
   here) that telrevan calls through DllImport. ImprimeDacte and ImprimeCCe write a plain one-page PDF naming the
   document and the key found in its XML; validaValAss, the licence check, always answers false.
   Built by .ci/run: gcc -shared -fPIC -o libassdacte.so assdacte.c (and the same as libcte.so). */
#include <stdio.h>
#include <string.h>
#include <stdlib.h>

static void caminho(const char *in, char *out, size_t n)
{
    size_t i;
    if (in[0] == 'x') in++;                      /* the caller prefixes both paths with "x" */
    for (i = 0; in[i] && i < n - 1; i++) out[i] = in[i] == '\\' ? '/' : in[i];
    out[i] = 0;
}

static void chave(const char *xml, char *out, size_t n)
{
    char buf[65536], *p;
    size_t lidos, i = 0;
    FILE *f = fopen(xml, "rb");
    out[0] = 0;
    if (!f) return;
    lidos = fread(buf, 1, sizeof buf - 1, f);
    fclose(f);
    buf[lidos] = 0;
    p = strstr(buf, "Id=\"CTe");
    if (!p) p = strstr(buf, "Id=\"ID");
    if (!p) return;
    p += 4;
    while (*p && *p != '"' && i < n - 1) out[i++] = *p++;
    out[i] = 0;
}

static int pdf(const char *pathXML, const char *pathPDF, const char *titulo)
{
    char xml[4096], arq[4096], ch[128], texto[512], corpo[1024];
    long pos[6];
    int tam, i;
    FILE *f;
    caminho(pathXML, xml, sizeof xml);
    caminho(pathPDF, arq, sizeof arq);
    f = fopen(xml, "rb");
    if (!f) return 0;
    fclose(f);
    chave(xml, ch, sizeof ch);
    snprintf(texto, sizeof texto, "%s %s", titulo, ch);
    tam = snprintf(corpo, sizeof corpo, "BT /F1 14 Tf 40 800 Td (%s) Tj ET", texto);
    f = fopen(arq, "wb");
    if (!f) return 0;
    fprintf(f, "%%PDF-1.4\n");
    pos[1] = ftell(f); fprintf(f, "1 0 obj << /Type /Catalog /Pages 2 0 R >> endobj\n");
    pos[2] = ftell(f); fprintf(f, "2 0 obj << /Type /Pages /Kids [3 0 R] /Count 1 >> endobj\n");
    pos[3] = ftell(f); fprintf(f, "3 0 obj << /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >> endobj\n");
    pos[4] = ftell(f); fprintf(f, "4 0 obj << /Length %d >> stream\n%s\nendstream endobj\n", tam, corpo);
    pos[5] = ftell(f); fprintf(f, "5 0 obj << /Type /Font /Subtype /Type1 /BaseFont /Helvetica >> endobj\n");
    i = (int)ftell(f);
    fprintf(f, "xref\n0 6\n0000000000 65535 f \n");
    for (tam = 1; tam < 6; tam++) fprintf(f, "%010ld 00000 n \n", pos[tam]);
    fprintf(f, "trailer << /Size 6 /Root 1 0 R >>\nstartxref\n%d\n%%%%EOF\n", i);
    fclose(f);
    return 1;
}

int ImprimeDacte(const char *pathXML, const char *pathPDF, int tipoImp, int FS)
{
    return pdf(pathXML, pathPDF, "DACTE");
}

int ImprimeCCe(const char *pathCCe, const char *pathPDF, int imp)
{
    return pdf(pathCCe, pathPDF, "CARTA DE CORRECAO");
}

int validaValAss(void)
{
    return 0;
}

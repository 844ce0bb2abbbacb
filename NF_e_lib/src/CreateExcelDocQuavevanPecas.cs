/*
 * Builds an Excel workbook through COM Interop, keeping one Application, one Workbook and a
 * current Worksheet in fields. A constructor creates the workbook with a single named sheet. Each
 * addTab method inserts a new sheet in front of the others and makes it current, so later writes
 * go to the sheet added last. The header and data methods write a cell and then style or format a
 * named range. save writes the file, quits Excel, restores the thread culture and releases the COM
 * objects, so it has to be the last call on an instance.
 */
using System;
using System.Threading;
using System.Globalization;
using System.IO;
using Microsoft.Office.Interop.Excel;
using Range = Microsoft.Office.Interop.Excel.Range;
using System.Drawing;
using System.Runtime.InteropServices;

using System.Reflection;

/**
  Esta classe possui métodos para criar e manipular documentos excel.
  Ela usa o Microsoft.Office.Interop.Excel para realizar as operações.
  */
namespace  NF_e_lib 
{
    public class CreateExcelDocQuavevanPecas
    {
        Microsoft.Office.Interop.Excel.Application app = null;
        Workbook workbook = null;
        Worksheet worksheet = null;
        /// <summary>
        /// Scratch slot for the most recent range. Each method reassigns it before use, so its
        /// value between calls means nothing.
        /// </summary>
        Range workSheet_range = null;
        /// <summary>
        /// The caller's thread culture from before the constructor switched it; save puts it back.
        /// </summary>
        CultureInfo currentCulture = null;

        /**
          Constructor to create a base Excel doc
          */
        public CreateExcelDocQuavevanPecas()
        {
            createDoc();
        }
         /// <summary>
         /// The flag's value is never read: any call to this overload builds the workbook whose
         /// first sheet is named Veículo-Peças.
         /// </summary>
         public CreateExcelDocQuavevanPecas(Boolean recuperadora)
         {
             createDocRecuperadora();
         }

        //método para criar a planilha excel com os parametros.
        public void createDoc()
        {
            // If any step throws, the only trace is "Error" on the console. Fields assigned before
            // the failure stay set and the rest stay null, so a later call that uses workbook or
            // worksheet will throw.
            try
            {
                app = new Microsoft.Office.Interop.Excel.ApplicationClass();
                currentCulture = Thread.CurrentThread.CurrentCulture;
                // Switches the thread culture to en-US so Interop calls are not rejected under
                // other locales. save puts the old culture back.
                Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("en-US");

                //hide app
                app.Visible = false;
                workbook = app.Workbooks.Add(1);

                worksheet = (Worksheet)workbook.Sheets[1];
                // Excel requires sheet names to be unique within a workbook, so the names given
                // here and in the addTab methods must not repeat.
                worksheet.Name = "Peças";
            }
            catch (Exception e)
            {
                Console.Write("Error");
            }
        }

        public void createDocRecuperadora()
        {
            try
            {
                app = new Microsoft.Office.Interop.Excel.ApplicationClass();
                currentCulture = Thread.CurrentThread.CurrentCulture;
                // Same culture switch as createDoc; save restores the saved culture.
                Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("en-US");

                //hide app
                app.Visible = false;
                workbook = app.Workbooks.Add(1);

                worksheet = (Worksheet)workbook.Sheets[1];
                worksheet.Name = "Veículo-Peças";
            }
            catch (Exception e)
            {
                Console.Write("Error");
            }
        }

        public void addTabVeiculos()
        {
            Sheets sheets = (Sheets)workbook.Sheets;
            // Passing sheets[1] as the Before argument puts the new sheet first. Making it the
            // current worksheet sends every later write there.
            Worksheet worksheet_1 = (Worksheet)sheets.Add(sheets[1], Type.Missing, Type.Missing, Type.Missing);
            worksheet_1.Name = "Veiculo";
            worksheet = (Worksheet)worksheet_1;         
        }

        public void addTabVeículoPecas()
        {
            Sheets sheets = (Sheets)workbook.Sheets;
            Worksheet worksheet_1 = (Worksheet)sheets.Add(sheets[1], Type.Missing, Type.Missing, Type.Missing);
            // This is the same name createDocRecuperadora gives its first sheet, so calling this
            // after that constructor asks Excel for a duplicate sheet name.
            worksheet_1.Name = @"Veículo-Peças";
            worksheet = (Worksheet)worksheet_1;
        }

        public void setFormatVeic()
        {
            // Applies the date format only to the single cells E3, H3 and L3 of the current sheet;
            // no other rows change.
            workSheet_range = worksheet.get_Range("e3", "e3");
            workSheet_range.NumberFormat = "dd/mm/yyyy";

            workSheet_range = worksheet.get_Range("h3", "h3");
            workSheet_range.NumberFormat = "dd/mm/yyyy";

            workSheet_range = worksheet.get_Range("l3", "l3");
            workSheet_range.NumberFormat = "dd/mm/yyyy";
        }

        public void setFormatRecuperada(int count)
        {
            // Row 1 of columns E and L is formatted before the loop, so with count 0 only row 1
            // gets the date format.
            workSheet_range = worksheet.get_Range("e1", "e1");
            workSheet_range.NumberFormat = "dd/mm/yyyy";
            workSheet_range = worksheet.get_Range("L1", "L1");
            workSheet_range.NumberFormat = "dd/mm/yyyy";

            // Counts down one row at a time. For example, count 3 formats E3 and L3, then E2 and
            // L2, then E1 and L1, so row 1 is set a second time.
            for (; count != 0; count--)
            {
                workSheet_range = worksheet.get_Range("e" + count, "e" + count);
                workSheet_range.NumberFormat = "dd/mm/yyyy";
                workSheet_range = worksheet.get_Range("L" + count, "L" + count);
                workSheet_range.NumberFormat = "dd/mm/yyyy";
            }
        }

        public void addTabEmpresa()
        {
            Sheets sheets = (Sheets)workbook.Sheets;
            // Each new sheet goes in front of the current first one, so the sheet from the last
            // addTab call ends up leftmost.
            Worksheet worksheet_1 = (Worksheet)sheets.Add(sheets[1], Type.Missing, Type.Missing, Type.Missing);
            worksheet_1.Name = "Dados da Empresa";
            worksheet = (Worksheet)worksheet_1;
        }

        /**
          Método que salva o documento "excel" localmente.
          Se o arquivo já existir, ele é sobrescrito.

          @param fullfilename caminho completo do documento a ser salvo
        */
        public void save(String fullfilename)
        {
            // apagando o arquivo se ele já existe
            if (File.Exists(fullfilename))
            {
                File.Delete(fullfilename);
            }

            // Missing.Value fills every optional COM argument that is left at Excel's default.
            object nm = Missing.Value;
            workbook.SaveAs(fullfilename, XlFileFormat.xlWorkbookNormal,
                nm, nm, nm, nm, XlSaveAsAccessMode.xlExclusive,
                nm, nm, nm, nm, nm);

            // Close is asked to save changes, but SaveAs has already written the file under
            // fullfilename.
            workbook.Close(true, nm, nm);
            // Quit comes before the culture is restored and the references are released. After
            // this the instance holds a closed workbook and a quit application and cannot be used
            // again.
            app.Quit();
            Thread.CurrentThread.CurrentCulture = currentCulture;
            releaseObject(worksheet);
            releaseObject(workbook);
            releaseObject(app);
        }

        // liberando recursos ocupados pelo excel
        private void releaseObject(object obj)
        {
            // ReleaseComObject lowers the runtime wrapper's reference count. The GC.Collect in
            // finally runs on every call, whether or not the release threw.
            try
            {
                Marshal.ReleaseComObject(obj);
                // Assigning null here only clears this method's parameter, not the caller's field.
                obj = null;
            }
            catch (Exception ex)
            {
                obj = null;
            }
            finally
            {
                GC.Collect();
            }
        }

        /**
          Cria os cabecalhos...
          linha, coluna, texto, (celula de/ate), mergeColumn - merges cells from index given ==> gives 1, merges celss "1-2", gives 2 merges cells [1,2,3]...

          */
        //Criação dos Cabeçalhos do excel
        public void createHeaders(int row, int col, string htext, string cell1, string cell2, int mergeColumns, string b, bool font, int size, string fcolor)
        {
            // The text goes to the cell at (row, col), but the styling goes to cell1:cell2. The
            // two are given separately, so the caller has to keep them pointing at the same place.
            worksheet.Cells[row, col] = htext;

            workSheet_range = worksheet.get_Range(cell1, cell2);
            workSheet_range.Merge(mergeColumns);

            //Mapeando as cores de background para as células.
            switch (b)
            {
                // Matching is case-sensitive and the casings are mixed: YELLOW, GRAY and GAINSBORO
                // are in capitals, the rest are spelled as shown. Green maps to LightGreen. Any
                // other value of b leaves the interior colour as it was.
                case "YELLOW":
                    workSheet_range.Interior.Color = Color.Yellow.ToArgb();
                    break;
                case "GRAY":
                    workSheet_range.Interior.Color = Color.Gray.ToArgb();
                    break;
                case "GAINSBORO":
                    workSheet_range.Interior.Color = Color.Gainsboro.ToArgb();
                    break;
                case "Turquoise":
                    workSheet_range.Interior.Color = Color.Turquoise.ToArgb();
                    break;
                case "PeachPuff":
                    workSheet_range.Interior.Color = Color.PeachPuff.ToArgb();
                    break;
                case "Green":
                    workSheet_range.Interior.Color = Color.LightGreen.ToArgb();
                    break;
                case "Red":
                    workSheet_range.Interior.Color = Color.Red.ToArgb();
                    break;

            }

            //Collor
            workSheet_range.Borders.Color = Color.Black.ToArgb();
            workSheet_range.Font.Bold = font;
            //Size
            workSheet_range.ColumnWidth = size;

            // Text format (@) makes later entries in the range stay as typed instead of being read
            // as numbers or dates.
            workSheet_range.NumberFormat = "@";

            // Empty fcolor gives white, "Red" gives red, and anything else gives black. fcolor
            // must not be null, because Equals is called on it.
            if (fcolor.Equals(""))
            {
                workSheet_range.Font.Color = Color.White.ToArgb();
            }
            else if (fcolor == "Red")
            {
                workSheet_range.Font.Color = Color.Red.ToArgb();
            }
            else
            {
                workSheet_range.Font.Color = Color.Black.ToArgb();
            }
        }

        /// <summary>
        /// Same steps as createHeaders, except the range gets the integer format #0 instead of
        /// text.
        /// </summary>
        public void createHeadersEtiqueta(int row, int col, string htext, string cell1, string cell2, int mergeColumns, string b, bool font, int size, string fcolor)
        {
            worksheet.Cells[row, col] = htext;

            workSheet_range = worksheet.get_Range(cell1, cell2);
            workSheet_range.Merge(mergeColumns);

            //Mapeando as cores de background para as células.
            switch (b)
            {
                case "YELLOW":
                    workSheet_range.Interior.Color = Color.Yellow.ToArgb();
                    break;
                case "GRAY":
                    workSheet_range.Interior.Color = Color.Gray.ToArgb();
                    break;
                case "GAINSBORO":
                    workSheet_range.Interior.Color = Color.Gainsboro.ToArgb();
                    break;
                case "Turquoise":
                    workSheet_range.Interior.Color = Color.Turquoise.ToArgb();
                    break;
                case "PeachPuff":
                    workSheet_range.Interior.Color = Color.PeachPuff.ToArgb();
                    break;
                case "Green":
                    workSheet_range.Interior.Color = Color.LightGreen.ToArgb();
                    break;
                case "Red":
                    workSheet_range.Interior.Color = Color.Red.ToArgb();
                    break;

            }

            //Collor
            workSheet_range.Borders.Color = Color.Black.ToArgb();
            workSheet_range.Font.Bold = font;
            //Size
            workSheet_range.ColumnWidth = size;

            // Both the invariant and the locale-specific format properties are set to #0.
            workSheet_range.NumberFormat = "#0";
            workSheet_range.NumberFormatLocal = "#0";

            if (fcolor.Equals(""))
            {
                workSheet_range.Font.Color = Color.White.ToArgb();
            }
            else if (fcolor == "Red")
            {
                workSheet_range.Font.Color = Color.Red.ToArgb();
            }
            else
            {
                workSheet_range.Font.Color = Color.Black.ToArgb();
            }
        }

        /// <summary>
        /// Same steps as createHeaders, except the range is formatted as dd/mm/yyyy dates.
        /// </summary>
        public void createHeadersDate(int row, int col, string htext, string cell1, string cell2, int mergeColumns, string b, bool font, int size, string fcolor)
        {
            worksheet.Cells[row, col] = htext;

            workSheet_range = worksheet.get_Range(cell1, cell2);
            workSheet_range.Merge(mergeColumns);

            //Mapeando as cores de background para as células.
            switch (b)
            {
                case "YELLOW":
                    workSheet_range.Interior.Color = Color.Yellow.ToArgb();
                    break;
                case "GRAY":
                    workSheet_range.Interior.Color = Color.Gray.ToArgb();
                    break;
                case "GAINSBORO":
                    workSheet_range.Interior.Color = Color.Gainsboro.ToArgb();
                    break;
                case "Turquoise":
                    workSheet_range.Interior.Color = Color.Turquoise.ToArgb();
                    break;
                case "PeachPuff":
                    workSheet_range.Interior.Color = Color.PeachPuff.ToArgb();
                    break;
                case "Green":
                    workSheet_range.Interior.Color = Color.LightGreen.ToArgb();
                    break;
                case "Red":
                    workSheet_range.Interior.Color = Color.Red.ToArgb();
                    break;

            }

            //Collor
            workSheet_range.Borders.Color = Color.Black.ToArgb();
            workSheet_range.Font.Bold = font;
            //Size
            workSheet_range.ColumnWidth = size;
            workSheet_range.NumberFormat = "dd/mm/yyyy";

            if (fcolor.Equals(""))
            {
                workSheet_range.Font.Color = Color.White.ToArgb();
            }
            else if (fcolor == "Red")
            {
                workSheet_range.Font.Color = Color.Red.ToArgb();
            }
            else
            {
                workSheet_range.Font.Color = Color.Black.ToArgb();
            }
        }

        public void addData(int row, int col, string data, string cell1, string cell2, string format)
        {
            worksheet.Cells[row, col] = data;

            workSheet_range = worksheet.get_Range(cell1, cell2);
            // An empty format falls back to text (@). Any other string is applied as the Excel
            // number format of cell1:cell2.
            workSheet_range.NumberFormat = (format == "" ? "@" : format);
        }

        public void addDataEtiqueta(int row, int col, string data, string cell1, string cell2, string format)
        {
            // Empty data writes nothing and formats nothing, so the cell keeps whatever it held.
            if (data != "")
            {
                worksheet.Cells[row, col] = data;

                // This reformats the written cell as well as the target range.
                ((Range)worksheet.Cells[row, col]).NumberFormat = "#0";
                ((Range)worksheet.Cells[row, col]).NumberFormatLocal = "#0";

                workSheet_range = worksheet.get_Range(cell1, cell2);
                workSheet_range.NumberFormat = "#0";
                workSheet_range.NumberFormatLocal = "#0";
            }
           
        }

        public void addDataDate(int row, int col, string data, string cell1, string cell2, string format)
        {
            worksheet.Cells[row, col] = data;

            // This sets the date format on the written cell as well as the target range.
            // The format argument is ignored.
            ((Range)worksheet.Cells[row, col]).NumberFormat = "dd/mm/yyyy";
            ((Range)worksheet.Cells[row, col]).NumberFormatLocal = "dd/mm/yyyy";

            workSheet_range = worksheet.get_Range(cell1, cell2);
            workSheet_range.NumberFormat = "dd/mm/yyyy";
            workSheet_range.NumberFormatLocal = "dd/mm/yyyy";

        }

    }
}

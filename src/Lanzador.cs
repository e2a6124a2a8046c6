using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

// Mini "lanzador" para Clipora (acceso directo o icono del Escritorio).
//
// Arranca python/pythonw.exe (Python sin consola) desde la carpeta de este
// ejecutable, con el módulo de Clipora y los argumentos recibidos.
//
// Compilar (aplicación Windows):
//   csc /nologo /target:winexe /optimize+ /reference:System.Windows.Forms.dll
//       /win32icon:panel\img\clipora.ico
//       /out:panel\Clipora.exe USABILIDAD\Lanzador\Lanzador.cs
static class Lanzador
{
    [STAThread]
    static int Main(string[] args)
    {
        // Misma carpeta donde esté este ejecutable (la raíz de Clipora).
        string raiz = AppDomain.CurrentDomain.BaseDirectory;
        string pythonw = Path.Combine(raiz, "python", "pythonw.exe");
        if (!File.Exists(pythonw))
        {
            MessageBox.Show("Falta una parte de Clipora (python\\pythonw.exe). " +
                            "Vuelve a instalarlo con Clipora-Setup.exe.",
                            "Clipora", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return 1;
        }

        // -m clipora arranca la aplicación; los argumentos se pasan intactos.
        string linea = "-m clipora";
        // Every argument is quoted, even without spaces, so each one arrives whole.
        foreach (string arg in args) linea += " " + Comillas(arg);

        // El directorio de trabajo es la raíz de Clipora.
        var inicio = new ProcessStartInfo(pythonw, linea);
        inicio.WorkingDirectory = raiz;
        inicio.UseShellExecute = false;
        try { Process.Start(inicio); return 0; }
        catch (Exception e)
        {
            MessageBox.Show("No se pudo abrir Clipora: " + e.Message, "Clipora",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
            return 1;
        }
    }

    // Entrecomillado que se deshace bien (CommandLineToArgvW): comillas y
    // barras invertidas son lo único problemático. Así llegan como un solo
    // argumento las rutas a ficheros, las URL y cualquier cosa de la línea de
    // comandos.
    static string Comillas(string a)
    {
        var b = new StringBuilder("\"");
        int barras = 0;
        foreach (char c in a)
        {
            // Backslashes are held until the next character shows whether a quote follows them.
            if (c == '\\') { barras++; continue; }
            // Backslashes before a quote are doubled, plus one more to escape the quote itself.
            // For example, two backslashes and a quote become five backslashes and the quote.
            if (c == '"') { b.Append('\\', barras * 2 + 1); b.Append('"'); }
            else { b.Append('\\', barras); b.Append(c); }
            barras = 0;
        }
        // Trailing backslashes are doubled so the closing quote stays unescaped: C:\dir\ becomes
        // "C:\dir\\". An empty argument yields "" and still arrives as one empty argument.
        b.Append('\\', barras * 2);
        return b.Append('"').ToString();
    }
}

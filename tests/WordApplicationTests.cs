/*
 * Checks the WordApplication lifecycle: opening Word, creating and reopening documents, closing
 * them, switching printers and quitting, along with the exceptions raised when Word is not started
 * or a file is missing.
 */
using GallaTor.Office.Interop;

namespace GallaTor.Tests;

public class WordApplicationTests
{
    [Fact]
    public void Ouvre_cree_retrouve_change_d_imprimante_et_quitte()
    {
        var app = WordApplication.NewInstance();
        app.OpenApplication(false);
        var initialPrinter = app.ActivePrinter;
        var closed = new List<string>();

        var first = app.NewDocument()!;
        var second = app.NewDocument()!;
        first.DocumentClosed += (_, e) => closed.Add(e.FileName);
        second.DocumentClosed += (_, e) => closed.Add(e.FileName);
        var modele = TestFiles.Modele();
        var opened = app.OpenDocument(modele);
        // Opening a file that is already open returns the same WordDocument, so three documents
        // are counted rather than four.
        Assert.Same(opened, app.OpenDocument(modele));
        Assert.Equal(3, app.ActiveDocumentsCount);

        first.Close();
        // New documents are named Document1 and Document2 in creation order.
        Assert.Equal(["Document1"], closed);
        Assert.Equal(2, app.ActiveDocumentsCount);

        app.ChangeActivePrinter("Atelier");
        Assert.Equal("Atelier", app.ActivePrinter);
        string? printerAtQuit = null;
        // This handler reads the printer while Quit closes documents, which shows that the initial
        // printer has been restored by then.
        second.DocumentClosed += (_, _) => printerAtQuit = app.ActivePrinter;
        app.Quit();

        Assert.Equal(["Document1", "Document2"], closed);
        Assert.Equal(initialPrinter, printerAtQuit);
        Assert.False(app.IsRunning);
        Assert.Equal(0, app.ActiveDocumentsCount);
    }

    [Fact]
    public void Refuse_un_fichier_absent_et_un_Word_non_demarre()
    {
        var app = WordApplication.NewInstance();
        // Before OpenApplication, both document creation and printer changes throw
        // ComInteropException.
        Assert.Throws<ComInteropException>(() => app.NewDocument());
        Assert.Throws<ComInteropException>(() => app.ChangeActivePrinter("Atelier"));

        using var word = new WordStarted();
        var missing = Path.Combine(TestFiles.NewFolder(), "absent.doc");
        var ex = Assert.Throws<ComInteropException>(() => app.OpenDocument(missing));
        // The underlying COMException is kept as the inner exception.
        Assert.IsType<System.Runtime.InteropServices.COMException>(ex.InnerException);
    }
}

namespace GallaTor.Objets.Editions;

/// <summary>
/// Argument de l'événement déclenché pendant la création ou la fermeture du document
/// </summary>
/// <typeparam name="TDocument">Type du document</typeparam>
public sealed class DocumentEventArgs<TDocument> : EventArgs

{
    /// <summary>
    /// Initialise une nouvelle instance de la classe <see cref="DocumentEventArgs{TDocument}"/>
    /// </summary>
    /// <param name="document">Document impliqué dans l'événement</param>
    /// <exception cref="ArgumentNullException"><paramref name="document"/> est null</exception>
    public DocumentEventArgs(TDocument document)
    {
        // Null is rejected so handlers can use Document without checking.
        ArgumentNullException.ThrowIfNull(document, nameof(document));
        Document = document;
        // Handled starts false; the raising code reads it to decide whether to change state.
        Handled = false;
    }

    /// <summary>
    /// Obtient le document impliqué dans l'événement
    /// </summary>
    public TDocument Document { get; private set; } 

    /// <summary>
    /// Obtient ou définit une valeur indiquant si l'événement a été géré
    /// </summary>
    public bool Handled { get; set; }
}

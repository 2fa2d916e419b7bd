/*
 * Attachment kinds: image, video, and archive, PDF, Office and text formats.
 */
namespace Calvetro.Club.Domain.Enums
{
    public enum eAnexoTipo
    {
        Imagem,
        Video,
        Zip,
        Rar,
        Pdf,
        Doc,
        Docx,
        Xls,
        Xlsx,
        Ppt,
        Pptx,
        Txt
    }
}

/*
 * Five image slots with fixed values 0 to 4; reordering the members keeps each number.
 */
namespace Zaltenor.MV
{
    internal enum ConstImageIndex
    {
        FolderClosed16x16 = 0,
        FolderOpened16x16 = 1,
        FileExtEML16x16 = 2,
        FileExtMSG16x16 = 3,
        Folders16x16 = 4
    }
}

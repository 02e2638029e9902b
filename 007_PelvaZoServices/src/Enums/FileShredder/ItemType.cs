/*
 * Directory is an alias of Folder (1); File is 0, the default.
 */
namespace PelvaZo.Services.Enums.FileShredder
{
    public enum ItemType
    {
        File,
        Folder,
        Directory = Folder
    }
}

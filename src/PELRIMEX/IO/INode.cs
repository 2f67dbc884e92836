/*
 * Declares a named tree element whose parent NFolder can be read and reassigned.
 */
namespace PELRIMEX.IO
{
    public interface INode
    {
        NFolder Parent { get; set; }

        string Name { get; set; }
    }
}

// Stand-in for the outside buttons library (namespace Syncfusion.Blazor.Buttons), written from the
// project's calls: the arguments of a check box's change.
namespace Syncfusion.Blazor.Buttons
{
    public class ChangeEventArgs<T>
    {
        public bool Checked { get; set; }
    }
}

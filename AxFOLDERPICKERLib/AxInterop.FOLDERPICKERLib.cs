using System.Runtime.InteropServices.ComTypes;


namespace AxFOLDERPICKERLib
{
    /// <summary>
    /// Handles incoming events from the COM object.
    /// </summary>
    public class AxFolderPickerEventMulticaster : FOLDERPICKERLib._DFolderPickerEvents
    {
        /// <summary>
        /// The hosting wrapper that receives the control's events passed on by this sink.
        /// </summary>
        private AxFolderPicker parent;

        public AxFolderPickerEventMulticaster(AxFolderPicker parent)
        {
            this.parent = parent;
        }
    }
}

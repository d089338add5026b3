// Stand-in for the FolderPicker ActiveX control (CLSID 0D163207-AF65-46E0-956B-5A7F0416F4EE), which
// cannot be had here. The AxHost stand-in creates it for that CLSID. GetFolderPath shows Mono's
// folder dialog, owned by the window that ParentWndHandle names and starting at StartingPoint.
namespace FOLDERPICKERLib
{
	using System;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;

	[Guid("0D163207-AF65-46E0-956B-5A7F0416F4EE")]
	[ClassInterface(ClassInterfaceType.None)]
	public class FolderPickerControl : _DFolderPicker
	{
		public string StartingPoint { get; set; }

		public int ParentWndHandle { get; set; }

		/// <summary>
		/// The folder chosen, or "" when the dialog is cancelled.
		/// </summary>
		public string GetFolderPath()
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				dialog.SelectedPath = StartingPoint;
				Control owner = Control.FromHandle(new IntPtr(ParentWndHandle));
				return dialog.ShowDialog(owner) == DialogResult.OK ? dialog.SelectedPath : "";
			}
		}
	}
}

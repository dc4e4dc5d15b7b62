using System.Threading.Tasks;
using Microsoft.JSInterop;

namespace GrapeCity.ActiveReports.Blazor.Designer
{
	/// <summary>
	/// Represents API to control panels in Rdl Designer.
	/// </summary>
	public class Panels
	{
		private readonly Menu _menu;

		private readonly Sidebar _sidebar;

		/// <summary>
		/// Panels keeps no JS reference of its own; Menu and Sidebar get the same one, so their
		/// function names carry distinct prefixes.
		/// </summary>
		internal Panels(IJSObjectReference jsInstance)
		{
			_menu = new Menu(jsInstance);
			_sidebar = new Sidebar(jsInstance);
		}

		/// <summary>
		/// Gets API to control menu panel.
		/// </summary>
		public Menu Menu => _menu;

		/// <summary>
		/// Gets API to control sidebar panel.
		/// </summary>
		public Sidebar Sidebar => _sidebar;
	}

	/// <summary>
	/// Represents API to control menu panel in Rdl Designer.
	/// </summary>
	public class Menu
	{
		private readonly IJSObjectReference _jsInstance;

		internal Menu(IJSObjectReference jsInstance)
		{
			_jsInstance = jsInstance;
		}

		/// <summary>
		/// Opens a menu pane by a given id.
		/// </summary>
		/// <param name="id">Pane id for a given panel.</param>
		public async Task Open(string id)
		{
			// The id is forwarded unchecked; a null or unknown id is left for the JS side to
			// handle.
			await _jsInstance.InvokeVoidAsync("panelsMenuOpen", id);
		}

		/// <summary>
		/// Closes a given menu pane.
		/// </summary>
		public async Task Close()
		{
			// No pane id is sent; which pane closes is decided on the JS side.
			await _jsInstance.InvokeVoidAsync("panelsMenuClose");
		}

		/// <summary>
		/// Toggle whether a pane is pinned or not.
		/// </summary>
		public async Task Pin()
		{
			await _jsInstance.InvokeVoidAsync("panelsMenuPin");
		}
	}

	/// <summary>
	/// Represents API to control sidebar panel in Rdl Designer.
	/// </summary>
	public class Sidebar
	{
		private readonly IJSObjectReference _jsInstance;

		internal Sidebar(IJSObjectReference jsInstance)
		{
			_jsInstance = jsInstance;
		}

		/// <summary>
		/// Opens a sidebar pane by a given id.
		/// </summary>
		/// <param name="id">Pane id for a given panel.</param>
		public async Task Open(string id)
		{
			await _jsInstance.InvokeVoidAsync("panelsSidebarOpen", id);
		}

		/// <summary>
		/// Closes a given sidebar pane.
		/// </summary>
		public async Task Close()
		{
			await _jsInstance.InvokeVoidAsync("panelsSidebarClose");
		}
	}
}

using System.Threading.Tasks;
using Microsoft.JSInterop;

namespace GrapeCity.ActiveReports.Blazor.Designer
{
	/// <summary>
	/// Represents view model for Rdl Designer content.
	/// </summary>
	public class Editor
	{
		/// <summary>
		/// Each Can* check and its matching command are separate round trips; nothing here keeps a
		/// check's result valid until the command runs.
		/// </summary>
		private readonly IJSObjectReference _jsInstance;

		internal Editor(IJSObjectReference jsInstance)
		{
			_jsInstance = jsInstance;
		}

		/// <summary>
		/// Returns whether undo function is able to be executed.
		/// </summary>
		public async ValueTask<bool> CanUndo()
		{
			// The editor prefix keeps these names apart from other functions on the same JS
			// object, such as "focus" and "panelsMenuOpen".
			return await _jsInstance.InvokeAsync<bool>("editorCanUndo");
		}

		/// <summary>
		/// Returns whether redo function is able to be executed.
		/// </summary>
		public async ValueTask<bool> CanRedo()
		{
			return await _jsInstance.InvokeAsync<bool>("editorCanRedo");
		}

		/// <summary>
		/// Returns whether cut function is able to be executed.
		/// </summary>
		public async ValueTask<bool> CanCut()
		{
			return await _jsInstance.InvokeAsync<bool>("editorCanCut");
		}

		/// <summary>
		/// Returns whether paste function is able to be executed.
		/// </summary>
		public async ValueTask<bool> CanPaste()
		{
			return await _jsInstance.InvokeAsync<bool>("editorCanPaste");
		}

		/// <summary>
		/// Returns whether copy function is able to be executed.
		/// </summary>
		public async ValueTask<bool> CanCopy()
		{
			return await _jsInstance.InvokeAsync<bool>("editorCanCopy");
		}

		/// <summary>
		/// Returns whether delete function is able to be executed.
		/// </summary>
		public async ValueTask<bool> CanDelete()
		{
			return await _jsInstance.InvokeAsync<bool>("editorCanDelete");
		}

		/// <summary>
		/// Executes undo command.
		/// </summary>
		public async Task Undo()
		{
			// Commands return nothing, so their effect can only be seen here by querying the Can*
			// methods again.
			await _jsInstance.InvokeVoidAsync("editorUndo");
		}

		/// <summary>
		/// Executes redo command.
		/// </summary>
		public async Task Redo()
		{
			await _jsInstance.InvokeVoidAsync("editorRedo");
		}

		/// <summary>
		/// Executes cut command.
		/// </summary>
		public async Task Cut()
		{
			await _jsInstance.InvokeVoidAsync("editorCut");
		}

		/// <summary>
		/// Executes copy command.
		/// </summary>
		public async Task Copy()
		{
			await _jsInstance.InvokeVoidAsync("editorCopy");
		}

		/// <summary>
		/// Executes paste command.
		/// </summary>
		public async Task Paste()
		{
			await _jsInstance.InvokeVoidAsync("editorPaste");
		}

		/// <summary>
		/// Executes delete command.
		/// </summary>
		public async Task Delete()
		{
			await _jsInstance.InvokeVoidAsync("editorDelete");
		}
	}
}

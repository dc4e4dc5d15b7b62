using System.Threading.Tasks;
using Microsoft.JSInterop;

namespace GrapeCity.ActiveReports.Blazor.Designer
{
	/// <summary>
	/// Represents Rdl Designer application.
	/// </summary>
	public class App
	{
		private readonly IJSObjectReference _jsInstance;
		private readonly Panels _panels;
		private readonly Editor _editor;

		/// <summary>
		/// Every sub-API built here wraps this same JS object, so all their calls reach one
		/// designer instance and their JS function names must not collide.
		/// </summary>
		internal App(IJSObjectReference jsInstance)
		{
			_jsInstance = jsInstance;

			_panels = new Panels(jsInstance);
			_editor = new Editor(jsInstance);
		}

		/// <summary>
		/// Gets information about Rdl Designer application.
		/// </summary>
		public async ValueTask<About> GetAbout()
		{
			return await _jsInstance.InvokeAsync<About>("getAbout");
		}

		/// <summary>
		/// Sets focus on Rdl Designer.
		/// </summary>
		public async Task Focus()
		{
			await _jsInstance.InvokeVoidAsync("focus");
		}

		/// <summary>
		/// Gets API to control Rdl Designer panels.
		/// </summary>
		public Panels Panels => _panels;

		/// <summary>
		/// Gets API to control Rdl Designer content.
		/// </summary>
		public Editor Editor => _editor;
	}
}

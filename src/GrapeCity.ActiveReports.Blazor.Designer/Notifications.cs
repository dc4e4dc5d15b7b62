using System.Threading.Tasks;
using Microsoft.JSInterop;

namespace GrapeCity.ActiveReports.Blazor.Designer
{
	/// <summary>
	/// Represents API to work with notifications in Rdl Designer.
	/// </summary>
	public class Notifications
	{
		private readonly IJSObjectReference _jsInstance;

		internal Notifications(IJSObjectReference jsInstance)
		{
			_jsInstance = jsInstance;
		}

		/// <summary>
		/// Displays simple notification.
		/// </summary>
		/// <param name="level">Determines notification type.</param>
		/// <param name="caption">Notification caption.</param>
		/// <param name="content">Notification content.</param>
		public async Task Send(Level level, string caption, string content)
		{
			// Level, caption and content are passed by position and must match the parameter order
			// of the JS "send" function.
			await _jsInstance.InvokeVoidAsync("send", level, caption, content);
		}

		/// <summary>
		/// Displays info notification.
		/// </summary>
		/// <param name="caption">Notification caption.</param>
		/// <param name="text">Notification text.</param>
		public async Task Info(string caption, string text)
		{
			// Named notificationsInfo rather than info, since "info" is the function
			// Documents.Info invokes.
			await _jsInstance.InvokeVoidAsync("notificationsInfo", caption, text);
		}

		/// <summary>
		/// Displays error notification.
		/// </summary>
		/// <param name="caption">Notification caption.</param>
		/// <param name="errorText">Notification text.</param>
		public async Task Error(string caption, string errorText)
		{
			// Only Info carries a prefix; "error" and "warning" are sent under their plain names.
			await _jsInstance.InvokeVoidAsync("error", caption, errorText);
		}

		/// <summary>
		/// Displays warning notification.
		/// </summary>
		/// <param name="caption">Notification caption.</param>
		/// <param name="warningText">Notification text.</param>
		public async Task Warning(string caption, string warningText)
		{
			await _jsInstance.InvokeVoidAsync("warning", caption, warningText);
		}

		/// <summary>
		/// Dismisses opened notifications.
		/// </summary>
		public async Task DismissAll()
		{
			await _jsInstance.InvokeVoidAsync("dismissAll");
		}
	}
}

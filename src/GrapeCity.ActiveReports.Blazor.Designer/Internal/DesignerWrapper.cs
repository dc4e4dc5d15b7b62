using System;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.JSInterop;

namespace GrapeCity.ActiveReports.Blazor.Designer.Internal
{
	/// <summary>
	/// Represents Rdl Designer.
	/// </summary>
	internal class DesignerWrapper : IAsyncDisposable
	{
		private readonly IJSObjectReference _jsInstance;
		private readonly DotNetObjectReference<DesignerWrapper> _objRef;
		private DesignerSettings _settings;
		internal readonly Documents Documents;
		internal readonly Notifications Notifications;
		internal readonly App App;
		// Max file size is 500 Mb.
		private const long MaxAllowedSize = 500 * 1024 * 1024;

		/// <summary>
		/// Initializes new instance of  <see cref="DesignerWrapper"/>.
		/// </summary>
		/// <param name="jsInstance">Designer instance.</param>
		public DesignerWrapper(IJSObjectReference jsInstance)
		{
			_jsInstance = jsInstance;
			Documents = new Documents(jsInstance);
			Notifications = new Notifications(jsInstance);
			App = new App(jsInstance);
			// JS receives this reference in initJsDesigner so it can call the JSInvokable methods.
			// It stays valid until DisposeAsync.
			_objRef = DotNetObjectReference.Create(this);
		}

		/// <summary>
		/// Initializes designer.
		/// </summary>
		/// <param name="element">Html-element to which Designer will be bound.</param>
		/// <param name="settings">Settings.</param>
		public async Task InitJsDesigner(string element, DesignerSettings settings)
		{
			// The settings are kept so that JS callbacks can reach the handlers. Any callback that
			// arrives before this point sees null and falls back: the Before handlers return true,
			// and the others do nothing.
			_settings = settings;
			await _jsInstance.InvokeVoidAsync("initJsDesigner", element, settings, _objRef);
		}

		/// <summary>
		/// Adds language to localization.
		/// </summary>
		/// <param name="lng">Culture.</param>
		/// <param name="resources">Serialized resources data with JSON format.</param>
		public async Task AddLanguage(string lng, string resources)
		{
			await _jsInstance.InvokeVoidAsync("addLanguage", lng, resources);
		}

		/// <summary>
		/// Opens viewer with current rdl document.
		/// </summary>
		[JSInvokable]
		public async Task OpenViewer()
		{
			var viewerSettings = await GetViewerSettings();
			_settings.Preview.OpenViewer?.Invoke(viewerSettings);
		}

		private async ValueTask<ViewerSettings> GetViewerSettings()
		{
			// The settings come through a stream capped at MaxAllowedSize (500 MB), not as a
			// direct return value. A larger payload makes the read fail.
			var input = await _jsInstance.InvokeAsync<IJSStreamReference>("getViewerSettings");
			using var inputStream = await input.OpenReadStreamAsync(MaxAllowedSize);
			// Matching is case-insensitive so that camelCase names from JS, such as element, bind
			// to Element.
			var options = new JsonSerializerOptions
			{
				PropertyNameCaseInsensitive = true
			};
			return await JsonSerializer.DeserializeAsync<ViewerSettings>(inputStream, options);
		}

		/// <summary>
		/// Js callback for OnBeforeRequestHandler.
		/// This method is triggered when a request is about to send to the server.
		/// </summary>
		/// <param name="init">Request options.</param>
		[JSInvokable]
		public RequestInit OnBeforeRequest(RequestInit init)
		{
			// With no handler set, this returns null, not the original init.
			return _settings?.Server?.OnBeforeRequest?.Invoke(init);
		}

		/// <summary>
		/// Js callback for OnBeforeSaveHandler.
		/// This method is triggered before document is saved.
		/// </summary>
		/// <param name="info">Information about document being saved.</param>
		[JSInvokable]
		public Task<bool> OnBeforeSave(SaveDocumentInfo info)
			=> Task.FromResult(_settings?.Documents?.Handlers?.OnBeforeSave?.Invoke(info) ?? true);

		/// <summary>
		/// Js callback for OnAfterSaveHandler.
		/// This method is triggered when document has just been saved.
		/// </summary>
		/// <param name="info">Information about saved document.</param>
		[JSInvokable]
		public void OnAfterSave(SaveDocumentInfo info)
			=> _settings?.Documents?.Handlers?.OnAfterSave?.Invoke(info);

		/// <summary>
		/// Js callback for OnBeforeOpenHandler.
		/// This method is triggered before document is opened.
		/// </summary>
		[JSInvokable]
		public Task<bool> OnBeforeOpen()
			=> Task.FromResult(_settings?.Documents?.Handlers?.OnBeforeOpen?.Invoke() ?? true);

		/// <summary>
		/// Js callback for OnAfterOpenHandler.
		/// This method is triggered when document has just been opened.
		/// </summary>
		[JSInvokable]
		public void OnAfterOpen()
			=> _settings?.Documents?.Handlers?.OnAfterOpen?.Invoke();

		/// <summary>
		/// Js callback for OnBeforeCreateHandler.
		/// This method is triggered before document is created.
		/// </summary>
		[JSInvokable]
		public Task<bool> OnBeforeCreate()
			=> Task.FromResult(_settings?.Documents?.Handlers?.OnBeforeCreate?.Invoke() ?? true);

		/// <summary>
		/// Js callback for OnAfterCreateHandler.
		/// This method is triggered when document has just been created.
		/// </summary>
		[JSInvokable]
		public void OnAfterCreate()
			=> _settings?.Documents?.Handlers?.OnAfterCreate?.Invoke();

		/// <summary>
		/// Js callback for OnInfoUpdateHandler.
		/// This method is triggered when document info has been updated.
		/// </summary>
		/// <param name="options">Update document options.</param>
		[JSInvokable]
		public void OnInfoUpdate(UpdateDocumentOptions options)
			=> _settings?.Documents?.Handlers?.OnInfoUpdate?.Invoke(options);

		/// <summary>
		/// Js callback for OnDocumentChangedHandler.
		/// This method is triggered when content has been changed.
		/// </summary>
		/// <param name="options">Changed document options.</param>
		[JSInvokable]
		public void OnDocumentChanged(ChangedDocumentOptions options)
			=> _settings?.Documents?.Handlers?.OnDocumentChanged?.Invoke(options);

		/// <inheritdoc />
		public async ValueTask DisposeAsync()
		{
			if (_jsInstance != null)
			{
				// destroy must run before the module reference is disposed, because the call needs
				// that reference.
				await _jsInstance.InvokeVoidAsync("destroy");
				await _jsInstance.DisposeAsync();
			}

			// _objRef is released last, so callbacks that JS makes during destroy still reach this
			// object.
			_objRef.Dispose();
		}
	}
}

using System.Threading.Tasks;
using Microsoft.JSInterop;

namespace GrapeCity.ActiveReports.Blazor.Designer
{
	/// <summary>
	/// Represents API to work with documents in Rdl Designer.
	/// </summary>
	public class Documents
	{
		private readonly IJSObjectReference _jsInstance;

		/// <summary>
		/// Function names are looked up on the JS object only when a call runs, so a rename on
		/// either side surfaces as a failure at call time, not at build time.
		/// </summary>
		internal Documents(IJSObjectReference jsInstance)
		{
			_jsInstance = jsInstance;
		}

		/// <summary>
		/// Indicates whether current document has unsaved changes.
		/// </summary>
		/// <returns>true - for has unsaved changes, otherwise - false.</returns>
		public async ValueTask<bool> HasUnsavedChanges()
		{
			return await _jsInstance.InvokeAsync<bool>("hasUnsavedChanges");
		}

		/// <summary>
		/// Indicates whether current document is new.
		/// </summary>
		/// <returns>true - for new document, otherwise - false.</returns>
		public async ValueTask<bool> IsNew()
		{
			return await _jsInstance.InvokeAsync<bool>("isNew");
		}

		/// <summary>
		/// Gets info about current document.
		/// <see cref="CurrentDocumentInfo"/>.
		/// </summary>
		/// <returns>Document info.</returns>
		public async ValueTask<CurrentDocumentInfo> Info()
		{
			// Any field the JS result lacks stays null, including Type, which is nullable for that
			// reason.
			return await _jsInstance.InvokeAsync<CurrentDocumentInfo>("info");
		}

		/// <summary>
		/// Creates new document.
		/// </summary>
		/// <param name="options">Create options.</param>
		/// <returns>Data about new document.</returns>
		public async ValueTask<CreateDocumentInfo> Create(CreateDocumentOptions options)
		{
			// Options are serialized as JSON; a null Type is left out entirely because of its
			// WhenWritingNull attribute.
			return await _jsInstance.InvokeAsync<CreateDocumentInfo>("create", options);
		}

		/// <summary>
		/// Opens document.
		/// </summary>
		public async Task Open()
		{
			await _jsInstance.InvokeVoidAsync("open");
		}

		/// <summary>
		/// Opens document by a given id. Opening process depends on storage and report source type.
		/// </summary>
		/// <param name="id">Document id for a given storage.</param>
		/// <param name="type">Document type.</param>
		/// <param name="name">New docuemnt name. Required for local or source storage, otherwise - optional.</param>
		/// <param name="content">New document content. Required for xlsx type or local/source storage, otherwise - optional.</param>
		/// <returns>Data about opened document, such as id, name and content. See <see cref="OpenDocumentInfo"/>.</returns>
		public async ValueTask<OpenDocumentInfo> OpenById(string id, SupportedDocumentType type, string name = null, string content = null)
		{
			// Arguments reach JS by position in this order. Omitted name and content are sent as
			// null, so the JS side decides when they are required.
			return await _jsInstance.InvokeAsync<OpenDocumentInfo>("openById", id, type, name, content);
		}

		/// <summary>
		/// Saves currently opened document.
		/// </summary>
		public async Task Save()
		{
			await _jsInstance.InvokeVoidAsync("save");
		}

		/// <summary>
		/// Saves as currently opened document.
		/// </summary>
		public async Task SaveAs()
		{
			await _jsInstance.InvokeVoidAsync("saveAs");
		}

		/// <summary>
		/// Save current document by a given id. Saving process depends on storage type.
		/// </summary>
		/// <param name="id">Document id for a given storage.</param>
		/// <param name="name">New document name. Required for local or source storage and optional for server.</param>
		/// <returns>Data about saved document, such as id and name. See <see cref="SaveDocumentInfo"/>.</returns>
		public async ValueTask<SaveDocumentInfo> SaveById(string id, string name = null)
		{
			// A null name is still sent, as null, so id keeps its position as the first argument.
			return await _jsInstance.InvokeAsync<SaveDocumentInfo>("saveById", id, name);
		}

		/// <summary>
		/// Save current document by a given name, according to storage type.
		/// </summary>
		/// <param name="name">New document name. Required for source storage and optional for server or local.</param>
		/// <returns>Data about saved document, such as id and name. See <see cref="SaveDocumentInfo"/>.</returns>
		public async ValueTask<SaveDocumentInfo> SaveByName(string name)
		{
			return await _jsInstance.InvokeAsync<SaveDocumentInfo>("saveByName", name);
		}
	}
}

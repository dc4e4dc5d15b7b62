using System.Text.Json.Serialization;

namespace GrapeCity.ActiveReports.Blazor.Designer
{
	/// <summary>
	/// Represents information about Rdl Designer application.
	/// </summary>
	public class About
	{
		/// <summary>
		/// Information about help.
		/// </summary>
		[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
		public Help Help { get; set; }

		/// <summary>
		/// Rdl Designer title.
		/// </summary>
		[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
		public string ApplicationTitle { get; set; }

		/// <summary>
		/// Rdl Designer short title.
		/// </summary>
		[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
		public string ApplicationTitleCompact { get; set; }

		/// <summary>
		/// Rdl Designer version.
		/// </summary>
		[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
		public string ApplicationVersion { get; set; }

		/// <summary>
		/// Core library version.
		/// </summary>
		[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
		public string CoreVersion { get; set; }
	}

	/// <summary>
	/// Provides links information used in <see cref="About"/>.
	/// </summary>
	public class Help
	{
		/// <summary>
		/// General link.
		/// </summary>
		[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
		public Link General { get; set; }

		/// <summary>
		/// Transformation link.
		/// </summary>
		[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
		public Link Transformation { get; set; }
	}

	/// <summary>
	/// Contains information about link such as href and text.
	/// </summary>
	public class Link
	{
		/// <summary>
		/// Link description.
		/// </summary>
		[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
		public string Text { get; set; }

		/// <summary>
		/// Link url.
		/// </summary>
		[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
		public string Url { get; set; }
	}

	/// <summary>
	/// Contains information about opened document such as name, id and type.
	/// </summary>
	public class CurrentDocumentInfo
	{
		/// <summary>
		/// Document id.
		/// </summary>
		[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
		public string Id { get; set; }

		/// <summary>
		/// Document name.
		/// </summary>
		[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
		public string Name { get; set; }

		/// <summary>
		/// Document type.
		/// </summary>
		[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
		public SupportedDocumentType? Type { get; set; }
	}

	/// <summary>Tells which document is saved.</summary>
	public class SaveDocumentInfo
	{
		/// <summary>Document id.</summary>
		[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
		public string Id { get; set; }

		/// <summary>Document name.</summary>
		[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
		public string Name { get; set; }
	}

	/// <summary>Tells which document was opened, with its content.</summary>
	public class OpenDocumentInfo
	{
		/// <summary>Document id.</summary>
		[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
		public string Id { get; set; }

		/// <summary>Document name.</summary>
		[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
		public string Name { get; set; }

		/// <summary>Document content.</summary>
		[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
		public string Content { get; set; }
	}

	/// <summary>Tells which document was created.</summary>
	public class CreateDocumentInfo
	{
		/// <summary>Document name.</summary>
		[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
		public string Name { get; set; }

		/// <summary>Document type.</summary>
		[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
		public SupportedDocumentType? Type { get; set; }
	}

	/// <summary>Says what document to create.</summary>
	public class CreateDocumentOptions
	{
		/// <summary>Document type.</summary>
		[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
		public SupportedDocumentType? Type { get; set; }
	}

	/// <summary>Holds the document info after it changed.</summary>
	public class UpdateDocumentOptions
	{
		/// <summary>Document id.</summary>
		[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
		public string Id { get; set; }

		/// <summary>Document name.</summary>
		[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
		public string Name { get; set; }

		/// <summary>Document platform.</summary>
		[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
		public PlatformType? Platform { get; set; }

		/// <summary>Document type.</summary>
		[JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
		public DocumentType? Type { get; set; }
	}
}

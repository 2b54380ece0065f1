using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Net;
using System.Windows;

using BIM.PlatformAccessLayer;
using BIM.PlatformAccessLayer.NorvaRoPlatform;
using Microsoft.Win32;
using Platform.Assets.Resources;
using Platform.Views.Dialogs;
using Platform.Properties;

namespace Platform
{
	/// <summary>
	/// Used natively by the calculations
	/// </summary>
	public static class PlatformHelper
	{
		/// <summary>
		/// Chunk size for the single-request upload and download copy loops: 32768 bytes, so
		/// 100,000 bytes take 4 reads.
		/// </summary>
		private const int BUFFER_SIZE = 32768;
		/// <summary>
		/// Size of each block in UploadLargeBlob. For example, a 5,000,000-byte stream goes up as
		/// three blocks of 2097152, 2097152 and 805696 bytes.
		/// </summary>
		private const int BLOCK_SIZE = 2097152;
		private static readonly string storageServiceVersion = "2011-08-18";

		#region Native platform proxy methods

		/// <summary>
		/// Saves a native calculation element to the platform.
		/// </summary>
		/// <param name="proxy"></param>
		/// <param name="element"></param>
		/// <param name="docInfo"></param>
		/// <param name="error"></param>
		/// <returns></returns>
    internal static bool SaveNativeElementToPlatform(PlatformProxy proxy, PlatformElement element, DocumentInfo docInfo, ref int error)
    {
      // Returns false with error 5 in three cases: docInfo is null, the document is not found, or
      // anything throws. It also returns false with error 5 when the document ends with neither
      // attachments nor comments, after removing that document. A failed upload sets error 4 but
      // does not by itself make the result false.
      Document doc;
      try
      {
        if (docInfo != null)
        {
          doc = proxy.GetDocument(docInfo);
          if (doc != null)
          {
            // if there are any attachments left that have an empty id or ime then we delete them
            int i;
            for (i = doc.Attachments.Length - 1; i >= 0; --i)
            {
              // Each removal is tried on its own, so one failure does not stop the rest.
              try
              {
                var existingAttachment = doc.Attachments[i];
                if (string.IsNullOrEmpty(existingAttachment.ID) || string.IsNullOrEmpty(existingAttachment.IME))
                  proxy.RemoveAttachment(doc, existingAttachment);
              }
              catch { }              
            }
            List<string> existingDocTags;
            List<string> newDocTags;
            // Both tag lists are taken before doc.Info is replaced. The old tags are merged back
            // only after a successful upload.
            existingDocTags = doc.Info.Tags.ToList();
            newDocTags = docInfo.Tags.ToList();
            doc.Info = docInfo;
            proxy.UpdateDocument(doc);
            var attTitle = element.CalculationUnitId;
            // The native attachment is keyed by this tag, e.g. unit "C1" gives "native/C1".
            // Loading looks it up the same way.
            var imeTag = "native/" + attTitle;
            var attachment = proxy.IniitializeAttachment();
            // The title falls back to the unit id when the element has no name.
            attachment.Title = element.Name ?? element.CalculationUnitId;
            attachment.IME = imeTag;

            // The document title is used only when both the element name and the unit id are
            // empty.
            if (string.IsNullOrEmpty(element.Name))
            {
              if (string.IsNullOrEmpty(attachment.Title))
                element.Name = doc.Info.Title;
              else
                element.Name = attachment.Title;
            }

            // SaveMetadata skips an element with null metadata, so an empty object is set first.
            if (element.Metadata == null)
            {
              element.InitMetadata(new Metadata());
            }

            var sasUrl = proxy.GetSAS(attachment.ContentLink);
            // Rewind so the whole stream is sent. UploadBlob throws if fewer bytes than Length go
            // out.
            element.ContentStream.Position = 0;
            WebResponse resp = null;
            try
            {
              // An empty stream is not uploaded, so resp stays null and no attachment is added.
              if (element.ContentStream.Length > 0)
                resp = UploadBlob(sasUrl, element.ContentStream);
            }
            catch
            {
              // Metadata is still saved after a failed upload.
              error = 4;
            }
            if (resp != null)
            {
              resp.Close();
              // The old native attachment is removed only once the new data is uploaded.
              // if native data is not already in the document, we have to create an attachment for both the data and the metadata
              if (doc.Attachments != null && doc.Attachments.Length > 0)
              {
                // removing old attachment
                foreach (var att in doc.Attachments.Where(att => att.IME == imeTag))
                {
                  try
                  {
                    // The returned document's attachments replace the local ones, so later checks
                    // see the removal. The loop keeps enumerating the array it started with.
                    var newDoc = proxy.RemoveAttachment(doc, att);
                    if (newDoc != null)
                    {
                      doc.Attachments = newDoc.Attachments;
                    }
                  }
                  catch { }
                }
              }
              // add attachment to document
              doc = proxy.AddAttachment(doc, attachment);
              // New tags come first, then any old ones not already present. For example, new [a,b]
              // and old [b,c] give [a,b,c].
              doc.Info.Tags = newDocTags.Distinct().Union(existingDocTags).ToArray();
              proxy.UpdateDocument(doc);
            }

            // saving metadata
            SaveMetadata(proxy, docInfo, element);
            // removing the document in platform in case of no attachments
            if (doc.Attachments.Length == 0 && doc.Comments.Length==0)
            {
              // something went wrong, no attachment was created
              proxy.RemoveDocument(doc.Info);
              // The empty document has already been removed here. Callers see the same error as
              // for a missing document.
              error = 5;
              return false;
            }
          }
          else
          {
            error = 5;
            return false;
          }
        }
        else
        {
          error = 5;
          return false;
        }
      }
      catch
      {
        // Any exception, including from GetDocument or UpdateDocument, maps to error 5.
        error = 5;
        return false;
      }
      return true;
    }

		/// <summary>
		/// Loads a native element from the platform.
		/// </summary>
		/// <param name="proxy"></param>
		/// <param name="element"></param>
		/// <param name="docInfo"></param>
		/// <returns></returns>
		internal static bool LoadNativeElementToPlatform(PlatformProxy proxy, PlatformElement element, DocumentInfo docInfo)
		{
			// This stays false unless the native blob downloads. An element that has a program but
			// no native attachment still returns false after its name is filled in.
			bool isValid = false;
			try
			{
				var doc = proxy.GetDocument(docInfo);
				var attTitle = element.CalculationUnitId;
        var imeTag = "native/" + attTitle;
        var attachment = doc.Attachments.FirstOrDefault(att => att.IME == imeTag);

				// Metadata is loaded before the attachment check because the no-attachment branch
				// reads element.Metadata.
				LoadMetadata(proxy, docInfo, element);
				if (attachment != null)
				{
					if (string.IsNullOrEmpty(attachment.Title) && !string.IsNullOrEmpty(attachment.ContentLink))
					{
						// if attachment.Title is null then we get it from the content link
						attachment.Title = attachment.ContentLink.Substring(attachment.ContentLink.LastIndexOf("/") + 1);
					}
					// set in platform element
					element.Name = attachment.Title;
          // The content type is the tag itself, e.g. "native/C1".
          element.ContentType = attachment.IME;
						var sasUrl = proxy.GetSAS(attachment.ContentLink);

						// DownloadBlob returns false only on a WebException. Other errors reach
						// the outer catch.
						isValid = DownloadBlob(sasUrl, element.ContentStream);
						// Rewind so readers start at the first downloaded byte.
						if (isValid)
							element.ContentStream.Position = 0;
				}
        // check if a program exists inside the element
        // if a program doesn't exist, we need a native file attached for calculation to be possible
        // hence the load here fails
        else if (element.Metadata.GetProgram(element.CalculationUnitId) == null)
        {
          return false;
        }

				// if we couldn't get a title from the platform we use the name of the element
				if (string.IsNullOrEmpty(element.Name))
				{
					// The name comes from, in order: the attachment title, the document title,
					// then the unit id.
					if (string.IsNullOrEmpty(docInfo.Title))
						element.Name = element.CalculationUnitId;
					else
						element.Name = docInfo.Title;
				}
			}
			catch
			{
				return false;
			}
			return isValid;
		}

		/// <summary>
		/// Creates an attachment for a document given its path.
		/// </summary>
		/// <param name="proxy"></param>
		/// <param name="doc"></param>
		/// <param name="attachments"></param>
		/// <param name="path"></param>
		/// <param name="overridenAttachments"></param>
		/// <param name="append"></param>
		/// <returns></returns>
		internal static Attachment CreateAttachment(PlatformProxy proxy, Document doc, ICollection<Attachment> attachments, string path, ref List<Attachment> overridenAttachments, bool append = false)
		{
			// Returns null in three cases: the name is already in the given collection, the user
			// declines both replace and append, or the upload fails. A replaced attachment is
			// removed from the document and recorded in overridenAttachments.
			var attachTitle = Path.GetFileNameWithoutExtension(path);
      var extension = Path.GetExtension(path);
      var attachName = attachTitle + extension;
			var status = proxy.GetStatus();
			double availableSpace = status.AvailableSpace - status.UsedSpace;
			// Free space in units of 1,000,000 bytes, capped at 64, is shown only in the failure
			// message. For example, 12,500,000 free bytes gives 12, and 80,000,000 gives 64.
			var availableSpaceInMb = availableSpace >= 64000000 ? 64 : (int)(availableSpace / 1000000);
			int i = 1;
			Attachment existing = null;
			var resourceProvider = new ResourceProvider();
			// A clash with a name in the given collection returns null without asking the user.
			if (attachments == null || attachments.FirstOrDefault(att => att.Title == attachName) == null)
			{
				if (doc != null && doc.Attachments != null)
				{
					while ((existing = doc.Attachments.FirstOrDefault(att => att.Title == attachName)) != null)
					{
						var replace = true;

						// When append is true, the prompt is skipped and replace stays true.
						if (!append)
							replace = (bool)new NorvaRoMessageBox(resourceProvider.Labels["PlatformBrowser_ReplaceFile"], resourceProvider.Labels["Common_WarningWindowTitle"], MessageBoxButton.YesNo, MessageBoxImage.Warning).ShowDialog();

						if (replace)
						{
							var item = existing;
							if (item != null)
							{
								// The replaced attachment is recorded before removal so the caller
								// learns which one was overwritten.
								overridenAttachments.Add(item);
								proxy.RemoveAttachment(doc, item);
								// Stop after one removal; the name is then used as is.
								break;
							}
							else
							{
								new NorvaRoMessageBox(resourceProvider.Labels["PlatformBrowser_UnableToDeleteCommentFile"], resourceProvider.Labels["Common_ErrorWindowTitle"], MessageBoxButton.OK, MessageBoxImage.Warning).ShowDialog();
								return null;
							}
						}
						else if (append || (bool)new NorvaRoMessageBox(resourceProvider.Labels["PlatformBrowser_AppendFile"], resourceProvider.Labels["Common_WarningWindowTitle"], MessageBoxButton.YesNo, MessageBoxImage.Warning).ShowDialog())
						{
							// A numbered suffix is added before the extension, e.g. "report.pdf"
							// becomes "report 1.pdf", then "report 2.pdf".
							attachName = attachTitle + " " + i + extension;
							i++;
							append = true;
						}
						else
							return null;
					}
				}
			}
			else
				return null;

			// IME holds the extension with its dot, e.g. ".pdf".
			var attachment = proxy.IniitializeAttachment();
			attachment.IME = extension;
			attachment.Title = attachName;

			var sasUrl = proxy.GetSAS(attachment.ContentLink);
			WebResponse resp = null;
			try
			{
				// Errors from opening the file or uploading it leave resp null and lead to the
				// message below.
				using (var fs = File.Open(path, FileMode.Open, FileAccess.Read))
					resp = UploadBlob(sasUrl, fs);
				resp.Close();
			}
			catch
			{
			}
			if (resp != null)
				return attachment;
			else
			{
				new NorvaRoMessageBox(resourceProvider.Labels["PlatformBrowser_UnableToSaveFile"] + availableSpaceInMb + "MB!", resourceProvider.Labels["Common_ErrorWindowTitle"], MessageBoxButton.OK, MessageBoxImage.Warning).ShowDialog();
				return null;
			}
		}

		/// <summary>
		/// Uploads an attachment and adds it to a document.
		/// </summary>
		/// <param name="proxy"></param>
		/// <param name="info"></param>
		/// <param name="path"></param>
		/// <param name="overridenAttachments"></param>
		/// <returns></returns>
		internal static Attachment AddAttachment(PlatformProxy proxy, DocumentInfo info, string path, ref List<Attachment> overridenAttachments)
		{
			if (proxy == null)
				throw new ArgumentNullException("proxy");

			try
			{
				var doc = proxy.GetDocument(info);
				// Passing no collection means only the document's attachments are checked, and
				// with append false the user is prompted on a clash.
				var attachment = CreateAttachment(proxy, doc, null, path, ref overridenAttachments, false);
				if (attachment != null)
				{
					doc = proxy.AddAttachment(doc, attachment);
				}
				return attachment;
			}
			catch(Exception)
			{ }
			return null;
		}

		/// <summary>
		/// Uploads an attachment and adds it to a document.
		/// </summary>
		/// <param name="proxy"></param>
		/// <param name="info"></param>
		/// <param name="content"></param>
		/// <param name="attachementTitle"></param>
		/// <param name="ime"></param>
		/// <returns></returns>
		internal static Attachment AddAttachment(PlatformProxy proxy, DocumentInfo info, Stream content, string attachementTitle, string ime)
		{
			if (content == null)
				throw new ArgumentNullException("content");

			if (proxy == null)
				throw new ArgumentNullException("proxy");

			try
			{
				var doc = proxy.GetDocument(info);
				Attachment existing = null;
				// An attachment with the same title is removed without prompting, so this call
				// replaces it.
				if ( ( existing = doc.Attachments.FirstOrDefault(att => att.Title == attachementTitle)) !=null)
				{
					proxy.RemoveAttachment(doc, existing);
				}
				var attachment = proxy.IniitializeAttachment();
				attachment.IME = ime;
				attachment.Title = attachementTitle;
				var sasUrl = proxy.GetSAS(attachment.ContentLink);
				// Reads from the stream's current position in 2 MB blocks. Upload errors throw and
				// lead to a null result.
				UploadLargeBlob(sasUrl, content).Close();
				doc = proxy.AddAttachment(doc, attachment);
				return attachment;
			}
			catch (Exception)
			{ }
			return null;
    }
    
		/// <summary>
		/// Downloads an attachment.
		/// </summary>
		/// <param name="proxy"></param>
		/// <param name="attachment"></param>
		/// <returns></returns>
		internal static string DownloadAttachment(PlatformProxy proxy, Attachment attachment)
		{
			if (proxy == null)
				throw new ArgumentNullException("proxy");

			if (attachment == null)
				throw new ArgumentNullException("attachment");

			var dialog = new SaveFileDialog();

			try
			{
				dialog.FileName = attachment.Title;

				dialog.DefaultExt = attachment.IME;

				bool? result = dialog.ShowDialog();

				// True only when the user confirmed the dialog.
				if (result.GetValueOrDefault() && result.HasValue)
				{
					var sasUrl = proxy.GetSAS(attachment.ContentLink);

					using (var fileStream = dialog.OpenFile())
					{
						if (fileStream.CanWrite)
						{
							// A failed download gives no file to open.
							if (!DownloadBlob(sasUrl, fileStream))
							{
								return null;
							}
						}
						else
						{
							// Caught below, so the method returns null.
							throw new Exception("File cannot be saved!");
						}
					}

					return dialog.FileName;
				}

				return null;
			}
			catch
			{ }

			return null;
		}

		/// <summary>
		/// Removes an attachment.
		/// </summary>
		/// <param name="proxy"></param>
		/// <param name="docInfo"></param>
		/// <param name="attachment"></param>
		/// <returns></returns>
		internal static bool RemoveAttachment(PlatformProxy proxy, DocumentInfo docInfo, Attachment attachment)
		{
			var status = true;
			try
			{
				var doc = proxy.GetDocument(docInfo);
				proxy.RemoveAttachment(doc, attachment);
			}
			catch
			{
				status = false;
			}
			return status;
		}

		/// <summary>
		/// Creates a comment and adds it to a document.
		/// </summary>
		/// <param name="proxy"></param>
		/// <param name="doc"></param>
		/// <param name="contentPaths"></param>
		/// <param name="author"></param>
		/// <param name="title"></param>
		/// <param name="text"></param>
		/// <param name="overridenAtts"></param>
		/// <returns></returns>
		internal static Comment AddComment(PlatformProxy proxy, Document doc, string[] contentPaths, string author, string title, string text, ref List<Attachment> overridenAtts)
		{
			try
			{
				var commentAttachments = new List<Attachment>();
				// Duplicate paths are uploaded once, and paths that do not exist are skipped
				// silently.
				foreach (var content in contentPaths.Distinct())
				{
					if (File.Exists(content))
					{
						try
						{
							// With no document, only this comment's own files are checked for a
							// name clash, and no prompt appears. A file whose name is already in
							// the list is dropped.
							var att = CreateAttachment(proxy, null, commentAttachments, content, ref overridenAtts);
							if (att != null)
							{
								commentAttachments.Add(att);
							}
						}
						catch
						{ }
					}
				}

				var comment = new Comment
				{
					Author = author,
					CreationDate = DateTime.Now,
					Media = commentAttachments.ToArray(),
					ID = "0",
					Text = text,
					Title = title
				};

				proxy.AddComment(doc, comment);

				return comment;
			}
			catch
			{ }

			return null;
		}

		/// <summary>
		/// Saves a calculation element's metadata to the platform.
		/// </summary>
		/// <param name="proxy"></param>
		/// <param name="docInfo"></param>
		/// <param name="element"></param>
		internal static void SaveMetadata(PlatformProxy proxy, DocumentInfo docInfo, PlatformElement element)
		{
			try
			{
				var doc = proxy.GetDocument(docInfo);

				// we only change the metadata element if we have a valid metadata object from our element
				if (element != null && element.Metadata != null)
				{
					// we deserialize the object packed into the metadata element contained in the document
					// then we merge that metadata into our calculation element's metadata
					// this is in case the object in the document has more info than our object
					// we don't want to loose data
					Metadata metadata = DeserializeMetadataObject(doc.Metadata);
					// Merging keeps programs and parameters that exist only in the document's
					// stored metadata.
					Metadata mergedMetadata = MergeMetadata(metadata, element.Metadata);
					if (mergedMetadata != null)
					{
						// the merged metadata object is serialized into the platform's document metadata element
						// then we update our document in the platform
						doc.Metadata = SerializeMetadataObject(mergedMetadata);
						proxy.UpdateDocument(doc);
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Merges two metadata objects.
		/// </summary>
		/// <param name="existing"></param>
		/// <param name="source"></param>
		/// <returns></returns>
		internal static Metadata MergeMetadata(Metadata existing, Metadata source)
		{
			// Returns null when source is null and source when existing is null or empty.
			// Otherwise it returns existing, updated in place with the source programs and parameters.
			Metadata mergedMetadata = null;

			// we only want to merge two valid metadata objects
			// otherwise we return with a null since things are going bad already
			if (source != null)
			{
				if (existing == null || existing.Count == 0)
					return source;

				// for each program in one object
				foreach (Program program in source)
				{
					// we get its matching program from the other object
					// if the other object contains such program
					Program existingProgram = existing.GetProgram(program);
					// Programs already in existing receive source parameters. A source program
					// with no match is added to the result.
					if (existingProgram != null)
					{
						// for each parameter in the "source" object's program
						// we merge or update equals parameters in "existing" object's program
						foreach (Parameter parameter in program.Parameters.Values)
						{
							existingProgram.Merge(parameter);
						}
					}
					else
					{
						existing.Add(program);
					}
				}

				// The caller's existing object is changed and returned.
				mergedMetadata = existing;
			}

			return mergedMetadata;
		}

		/// <summary>
		/// Loads a calculation element's metadata from the platform.
		/// </summary>
		/// <param name="proxy"></param>
		/// <param name="docInfo"></param>
		/// <param name="element"></param>
    internal static void LoadMetadata(PlatformProxy proxy, DocumentInfo docInfo, PlatformElement element)
    {
      try
      {
        var doc = proxy.GetDocument(docInfo);
        // deserializes the metadata object
        // inits it in the element
        Metadata metadata = DeserializeMetadataObject(doc.Metadata);
        // Missing or unreadable metadata yields an empty object, so callers can read
        // element.Metadata. An exception leaves the element untouched.
        element.InitMetadata(metadata ?? new Metadata());
      }
      catch
      {}
    }

		#endregion


		#region MIME http requests

		/// <summary>
		/// Uploads blocks from the current position to the end of the stream, then commits the
		/// block list. Without the commit, the blocks are not part of the blob.
		/// </summary>
		private static WebResponse UploadLargeBlob(string blobUrlAndSAS, Stream inputStream)
		{
			var blocklist = new List<string>();
			// A malformed URL throws here, before any request is sent.
			new Uri(blobUrlAndSAS);

			int blockId = 0;

			// Upload content for the block from blockContent and add blockId to blocklist collection
			// Continue until all the data is uploaded  
			byte[] buffer = new byte[BLOCK_SIZE];
			int bytesRead;
			while ((bytesRead = inputStream.Read(buffer, 0, buffer.Length)) > 0)
			{
				// Ids are Base64 of a 4-byte counter, so they all have the same length as blob
				// storage requires. For example, 0 gives "AAAAAA==".
				string blockID = Convert.ToBase64String(BitConverter.GetBytes(blockId));
				// '&' is used because the SAS URL already has a query string. The response is
				// closed to free the connection, and only bytesRead bytes of the last block are
				// sent.
				UploadBlock(string.Format("{0}&comp=block&blockid={1}", blobUrlAndSAS, blockID), buffer, bytesRead).Close();
				blocklist.Add(blockID);
				blockId++;
			}

			var url = string.Format("{0}&comp=blocklist", blobUrlAndSAS);
			//# Create the HTTP request for the commit Block List Operation

			var HttpPutCommitBlockListRequest = (HttpWebRequest)WebRequest.Create(url);
			HttpPutCommitBlockListRequest.Method = "PUT";
			HttpPutCommitBlockListRequest.ContentType = "text/plain";
			HttpPutCommitBlockListRequest.Headers.Add("x-ms-version", storageServiceVersion);
			HttpPutCommitBlockListRequest.Headers.Add("Accept-Charset", "UTF-8");
			// Int32.MaxValue milliseconds, about 24.8 days, so the commit is effectively not timed
			// out.
			HttpPutCommitBlockListRequest.Timeout = Int32.MaxValue;
			StringBuilder Data = new StringBuilder();
			XmlWriter blockWriter = XmlWriter.Create(Data, new XmlWriterSettings { Encoding = Encoding.UTF8, OmitXmlDeclaration = false });
			try
			{
				// The declaration is written by hand to state UTF-8, which matches the bytes sent.
				blockWriter.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
				blockWriter.WriteWhitespace("\n");
				blockWriter.WriteStartElement("BlockList");
				blockWriter.WriteWhitespace("\n");
				foreach (string id in blocklist)
				{
					blockWriter.WriteStartElement("Latest");
					// Base64 ids use only letters, digits, '+', '/' and '=', none of which need
					// escaping in XML text.
					blockWriter.WriteRaw(id);
					blockWriter.WriteEndElement();
					blockWriter.WriteWhitespace("\n");
				}

				blockWriter.WriteEndElement();
			}
			finally
			{
				((IDisposable)blockWriter).Dispose();
			}

			var encoding = new UTF8Encoding();
			var Body = Data.ToString();
			var byteData = encoding.GetBytes(Body);

			//# Set request body 
			using (var stream = HttpPutCommitBlockListRequest.GetRequestStream())
				stream.Write(byteData, 0, byteData.Length);

			// Commit block list
			return HttpPutCommitBlockListRequest.GetResponse();
		}

		/// <summary>
		/// Sends bufferLenght bytes of blockContent. The caller closes the response.
		/// </summary>
		private static WebResponse UploadBlock(string blobUrlAndSAS, byte[] blockContent, int bufferLenght)
		{
			var request = (HttpWebRequest)WebRequest.Create(blobUrlAndSAS);

			request.Method = "PUT";
      request.Timeout = Properties.Settings.Default.attachmentTimeout;
			using (var stream = request.GetRequestStream())
				stream.Write(blockContent, 0, bufferLenght);

			return request.GetResponse();
		}

		/// <summary>
		/// Sends the stream from its current position in a single PUT.
		/// </summary>
		private static WebResponse UploadBlob(string blobUrlAndSAS, Stream inputStream)
		{
			var request = (HttpWebRequest)WebRequest.Create(blobUrlAndSAS);

			request.Method = "PUT";
			request.ContentType = "text/plain";
      request.Timeout = Properties.Settings.Default.attachmentTimeout;

			using (var stream = request.GetRequestStream())
			{
				byte[] buffer = new byte[BUFFER_SIZE];

				int bytesRead = 0;
				int bytesTotal = 0;
				while ((bytesRead = inputStream.Read(buffer, 0, buffer.Length)) > 0)
				{
					stream.Write(buffer, 0, bytesRead);
					bytesTotal += bytesRead;
				}

				// Requires a seekable stream. A stream not at position 0 sends fewer bytes than
				// Length and throws.
				if (bytesTotal < inputStream.Length)
				{
					throw new Exception("File not saved properly.");
				}
			}

			// A non-success status throws a WebException here.
			return request.GetResponse();
		}

		private static bool DownloadBlob(string blobUrlAndSAS, Stream output)
		{
			var request = (HttpWebRequest)WebRequest.Create(blobUrlAndSAS);
			request.Headers.Add("x-ms-version", "");
			request.ContentType = "application/xml";
			request.Method = "GET";

			try
			{
				// A non-success status raises a WebException, which returns false. Other
				// exceptions propagate.
				using (var response = (HttpWebResponse)request.GetResponse())
				{
					// Check to see if the response stream is null
					// if not the blob was found
					if (response != null)
					{
						using (var stream = response.GetResponseStream())
						{
							byte[] buffer = new byte[BUFFER_SIZE];

							int bytesRead = 0;
							while ((bytesRead = stream.Read(buffer, 0, buffer.Length)) > 0)
							{
								// Writes at the output's current position. Callers rewind
								// afterwards if they read it back.
								output.Write(buffer, 0, bytesRead);
							}
						}
					}
				}
			}
#pragma warning disable 0168
			catch (WebException we)
			{
				return false;
			}
#pragma warning restore 0168

			return true;
		}

		#endregion

		#region Metadata

		static XmlSerializer serializer = new XmlSerializer(typeof(Metadata));

		/// <summary>
		/// Deserialize an xml serialized metadata object into a metadata.
		/// </summary>
		/// <param name="xml"></param>
		/// <returns></returns>
		public static Metadata DeserializeMetadataObject(string xml)
		{
			// Null, empty or malformed xml returns null.
			Metadata metadata = null;

			try
			{
				using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
				using (var reader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null, IgnoreWhitespace = true }))
				{
					metadata = serializer.Deserialize(reader) as Metadata;
				}
			}
			catch { metadata = null; }

			return metadata;
		}

		/// <summary>
		/// Serialize a metadata object into an xml.
		/// </summary>
		/// <param name="metadata"></param>
		/// <returns></returns>
		public static string SerializeMetadataObject(Metadata metadata)
		{
			string xml;

			try
			{
				using (var stream = new MemoryStream())
				{
					serializer.Serialize(stream, metadata);
					xml = Encoding.UTF8.GetString(stream.ToArray());
				}
			}
			catch
			{
				// An empty result turns back into null when deserialized.
				xml = String.Empty;
			}

			return xml;
		}

		#endregion
	}
}

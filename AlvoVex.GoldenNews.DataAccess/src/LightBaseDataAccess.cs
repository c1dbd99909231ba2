/*
 * Implements IDataAccess on top of the LightBase provider, storing contexts and news items and the
 * image files that news items refer to. Each public method builds a fresh connection from the
 * current settings, opens it and closes it in a finally block, so calls share no connection or
 * other state. A news row carries two multi-valued groups, Contexts and Images: they are written
 * as arrays of per-row object arrays and read back as DataTables. Saving or adding news first
 * copies pending image files into a numbered folder tree under the images root and deletes the
 * files of removed images, and only then writes the row. Rows become News objects through
 * CreateNews, which loads either a named subset of properties or all of them.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;

using AlvoVex.Data.LightBaseProvider;

namespace AlvoVex.GoldenNews.DataAccess
{
	public class LightBaseDataAccess : IDataAccess
	{
		#region Fields

		/// <summary>
		/// Exposed only through NewsImageRelationName and NewsContextRelationName; the square
		/// brackets are part of the returned names.
		/// </summary>
		private const string IMAGE_GROUP_NAME = "[Images]";
		private const string CONTEXT_GROUP_NAME = "[Contexts]";

		public const int DELETED_ID = 0;

		#endregion

		#region Properties

		public string NewsImageRelationName
		{
			get { return IMAGE_GROUP_NAME; }
		}

		public string NewsContextRelationName
		{
			get { return CONTEXT_GROUP_NAME; }
		}

		#endregion Properties

		#region Private Methods and Functions

		/// <summary>
		/// Hands out provider objects typed as the ADO.NET interfaces, so callers that use these
		/// factories never need to name the LightBase classes.
		/// </summary>
		protected IDataParameter GetIDataParameter(string sParamName, object objParam)
		{
			return new LightBaseParameter(sParamName, objParam);
		}

		protected IDbCommand GetIDbCommand()
		{
			return new LightBaseCommand();
		}

		/// <summary>
		/// Returns a new, unopened connection each time and reads the connection string from
		/// settings on every call. Callers must call Open themselves and are expected to Close it
		/// in their own finally block.
		/// </summary>
		private LightBaseConnection GetConnection()
		{
			LightBaseConnection conn = new LightBaseConnection();
			conn.ConnectionString = Util.GetSettings().ConnectionString;
			return conn;
		}
        
		/// <summary>
		/// The column list here matches the one written inline in GetSortedLastNews and
		/// GetSortedNews; CreateNews can only fill a requested property if its column is in this
		/// list.
		/// </summary>
		private string CreateSelectNewsString()
		{
			return "select id, headline, summary, text, newsdate, ispublished, isheadline" +
				" from " + Util.GetSettings().NewsExtentName;
		}

		/// <summary>
		/// Any value other than Asc sorts descending.
		/// </summary>
		private string CreateSortTypeString(SortType sortType)
		{
			if(sortType == SortType.Asc)
				return "asc";

			return "desc";
		}

		/// <summary>
		/// Keeps only letters, digits, underscores and dots, because the result is spliced straight
		/// into the order by clause rather than passed as a parameter. For example "newsdate desc;
		/// x" becomes "newsdatedescx". A null name is returned as null.
		/// </summary>
		private string CreateSafeFieldName(string fieldName)
		{
			if(fieldName == null) { return null; }

			StringBuilder safeFieldName = new StringBuilder();
			foreach(char character in fieldName)
			{
				if(char.IsLetterOrDigit(character) || character == '_' || character == '.')
					safeFieldName.Append(character);
			}
			return safeFieldName.ToString();
		}

		#endregion Private Methods and Functions


		#region Context Methods and Functions


		public void DeleteContext(long contextId)
		{
			LightBaseConnection connection = GetConnection();
			try
			{
				// The id goes in as a parameter, but the extent name comes from settings and is
				// formatted into the SQL text.
				string deleteSql = string.Format("delete from {0} where id=@id",
					Util.GetSettings().ContextsExtentName);

				connection.Open();
				LightBaseCommand command = new LightBaseCommand(deleteSql, connection);
				command.Parameters.Add("id", contextId);
				command.ExecuteNonQuery();
			}
			finally
			{
				connection.Close();
			}
		}

		public ICollection GetContexts()
		{
			// The list is filled inside the try and returned from it, so the reader and connection
			// are closed in finally before the caller receives the contexts. If no rows exist, an
			// empty list is returned.
			IList contexts = CreateIList();
			LightBaseConnection connection = GetConnection();
			LightBaseDataReader reader = null;
			try
			{
				string selectSql = string.Format("select * from {0}", 
					Util.GetSettings().ContextsExtentName);
				connection.Open();
				LightBaseCommand command = new LightBaseCommand(selectSql, connection);
				reader = command.ExecuteReader();
				while(reader.Read())
				{
					Context context = CreateContext(reader);
					contexts.Add(context);
				}
				return contexts;
			}
			finally
			{
				if(reader != null) {reader.Close();}
				connection.Close();
			}
		}


		/// <summary>
		/// Returns null when no context has this id; only the first matching row is read.
		/// </summary>
		public Context GetContext(long contextId)
		{
			LightBaseConnection connection = GetConnection();
			LightBaseDataReader reader = null;
			try
			{
				string selectSql = string.Format("select * from {0} where id=@id",
					Util.GetSettings().ContextsExtentName);
				connection.Open();
				LightBaseCommand command = new LightBaseCommand(selectSql, connection);
				command.Parameters.Add("id", contextId);
				reader = command.ExecuteReader();
				if(reader.Read())
				{
					return CreateContext(reader);
				}
				return null;
			}
			finally
			{
				if(reader != null) {reader.Close();}
				connection.Close();
			}
		}

		/// <summary>
		/// Only the description is updated; the id identifies the row and is never changed.
		/// </summary>
		public void SaveContext(Context contextToSave)
		{
			LightBaseConnection connection = GetConnection();
			try
			{
				string updateSql = string.Format("update {0} set context_description=@context_description where id=@id",
					Util.GetSettings().ContextsExtentName);
				connection.Open();
				LightBaseCommand command = new LightBaseCommand(updateSql, connection);
				command.Parameters.Add("context_description", contextToSave.Description);
				command.Parameters.Add("id", contextToSave.Id);
				command.ExecuteNonQuery();
			}
			finally
			{
				connection.Close();
			}
		}

		public void AddContext(Context contextToAdd)
		{
			LightBaseConnection connection = GetConnection();
			try
			{
				// Only the description is inserted; the id is assigned by the store and read back
				// below.
				string insertSql = string.Format("insert into {0} context_description values(@context_description)",
					Util.GetSettings().ContextsExtentName);
				connection.Open();
				LightBaseCommand command = new LightBaseCommand(insertSql, connection);
				command.Parameters.Add("context_description", contextToAdd.Description);
				command.ExecuteNonQuery();

				// LightBase provider needs this kind of query to return the latest identity from insertion
				LightBaseCommand idCommand = new LightBaseCommand("@@id", connection);
				// The identity query runs on the same connection as the insert, before it is
				// closed in finally. The value is written back so the caller's Context has its id
				// after the call.
				long id = Convert.ToInt64(idCommand.ExecuteScalar());

				contextToAdd.Id = id;
			}
			finally
			{
				connection.Close();
			}
		}

		/// <summary>
		/// Assumes the row has id and context_description columns. A DBNull description becomes an
		/// empty string through Convert.ToString.
		/// </summary>
		private Context CreateContext(LightBaseDataReader reader)
		{
			long id = Convert.ToInt64(reader["id"]);
			Context context = new Context(id);
			context.Description = Convert.ToString(reader["context_description"]);
			return context;
		}

		#endregion Context Methods and Functions


		#region News Methods and Functions

		/// <summary>
		/// lastNewsCount is formatted straight into the top clause. The second sort key, id desc,
		/// orders rows with equal sort values by higher id first. Contexts and Images are not in
		/// the property list, so the returned items have empty collections.
		/// </summary>
		public ICollection GetSortedLastNews(int lastNewsCount, string fieldNameToSortBy, SortType sortType)
		{
			string sortTypeString = CreateSortTypeString(sortType);

			string selectSql = string.Format("select top {0} id, headline, summary, text, newsdate, ispublished, isheadline" +
				" from {1} order by {2} {3}, id desc", lastNewsCount, Util.GetSettings().NewsExtentName, 
				CreateSafeFieldName(fieldNameToSortBy), sortTypeString);

			string[] propertiesToLoad = new string[] { "Id", "Headline", "Summary", "Text", 
														 "NewsDate", "IsPublished", "IsHeadline" };
			return GetNews(selectSql, propertiesToLoad);
		}

		public ICollection GetSortedNews(string fieldName, SortType sortType)
		{
			string sortTypeString = CreateSortTypeString(sortType);

			// Same query as GetSortedLastNews without the row limit; equal sort values again fall
			// back to id descending.
			string selectSql = "select id, headline, summary, text, newsdate, ispublished, isheadline" +
				" from " + Util.GetSettings().NewsExtentName +
				" order by " + CreateSafeFieldName(fieldName) + " " + sortTypeString + ", id desc";

			string[] propertiesToLoad = new string[] { "Id", "Headline", "Summary", "Text", 
														 "NewsDate", "IsPublished", "IsHeadline" };
			return GetNews(selectSql, propertiesToLoad);
		}

		public ICollection GetSortedPublishedNews(string fieldNameToSortBy, SortType sortType)
		{
			string sortTypeString = CreateSortTypeString(sortType);

			// Only rows whose ispublished flag is true are returned. The sort field is cleaned by
			// CreateSafeFieldName, and the direction can only be asc or desc.
			string selectSql = CreateSelectNewsString() +
				" where ispublished = true order by " + CreateSafeFieldName(fieldNameToSortBy) +
				" " + sortTypeString + ", id desc";

			string[] propertiesToLoad = new string[] { "Id", "Headline", "Summary", "Text", 
														 "NewsDate", "IsPublished", "IsHeadline" };
			return GetNews(selectSql, propertiesToLoad);
		}

		public ICollection GetRelatedNews(long lContextId, long newsId)
		{
			// Returns the other news items in the given context, excluding newsId itself, with
			// higher ids first. Both ids are longs, so string concatenation can only insert digits
			// and a minus sign.
			string selectSql = "select id, headline, summary, text, source, author, newsdate, begindate, enddate, creation_date, creation_user, modifying_user, modifying_date, ispublished, isheadline" +
				" from " + Util.GetSettings().NewsExtentName + " where id != " +
				newsId + " and Contexts.context_id=" + lContextId +
				" order by id desc ";

			// Each name here must match a branch in CreateNews, and the column it reads must be in
			// the select list above. Contexts and Images are left out, so related items carry no
			// images.
			string[] propertiesToLoad = new string[] { "Id", "Headline", "Summary", "Text", "Source", 
                                                        "Author", "NewsDate", "BeginDate", "EndDate",
                                                        "CreationDate", "Creator", "LastModifier",
                                                        "ModifyingDate", "IsPublished", "IsHeadline" };
			return GetNews(selectSql, propertiesToLoad);
		}

		/// <summary>
		/// Shared by the list queries above. Each row is mapped with the same property list, and an
		/// empty result gives an empty list.
		/// </summary>
		private ICollection GetNews(string sSelectCommand, params string[] propertiesToLoad)
		{
            IList news = CreateIList();
            LightBaseConnection connection = GetConnection();
			try
			{
                connection.Open();
                LightBaseCommand command = new LightBaseCommand(sSelectCommand, connection);
                LightBaseDataReader reader = command.ExecuteReader();
                while(reader.Read())
                {
					News oneNews = CreateNews(reader,  propertiesToLoad);
                    news.Add(oneNews);
                }
                return news;
			}
			finally
			{
				connection.Close();
			}
        }

		

		public void DeleteNews(long newsId)
		{
			LightBaseConnection connection = GetConnection();
			try
			{
				// The row is read before it is deleted, because its image list is needed
				// afterwards to remove the files. If the id does not exist, newsToDelete is null and the
				// call below throws, but only after the delete has already run.
				News newsToDelete = GetNews(newsId);

                string deleteSql = string.Format("delete from {0} where id=@id",
                    Util.GetSettings().NewsExtentName);

                connection.Open();
                LightBaseCommand command = new LightBaseCommand(deleteSql, connection);
                command.Parameters.Add("id", newsId);
                command.ExecuteNonQuery();

				// PersistImageData then deletes the file of each entry in RemovedImages and copies
				// any image in Images that still has a TempPath.
				newsToDelete.RemoveAllImages();
				PersistImageData(newsToDelete);
			}
			finally
			{
				connection.Close();
			}
		}

		/// <summary>
		/// Uses select * and calls CreateNews with no property names, so every column is loaded,
		/// including the Contexts and Images groups. Returns null if the id is not found.
		/// </summary>
		public News GetNews(long newsId)
		{
			LightBaseConnection connection = GetConnection();
			LightBaseDataReader reader = null;
			try
			{
				string selectSql = string.Format("select * from {0} where id=@id",
					Util.GetSettings().NewsExtentName);

				connection.Open();
				LightBaseCommand command = new LightBaseCommand(selectSql, connection);
				command.Parameters.Add("id", newsId);
				reader = command.ExecuteReader();
				if(reader.Read())
				{
					return CreateNews(reader);
				}

				return null;
			}
			finally
			{
				if(reader != null) {reader.Close();}
				connection.Close();
			}
		}

        public void AddNews(News newsToAdd)
        {
            LightBaseConnection connection = GetConnection();
            try
            {
                connection.Open();

				// The inserted columns follow the insert form used in AddContext: column names
				// after the extent, then the values clause.
				StringBuilder insertSql = new StringBuilder("insert into ");
				insertSql.Append(Util.GetSettings().NewsExtentName);
				insertSql.Append(" headline, creation_date, newsdate, begindate, enddate, summary, creation_user," +
					" modifying_user, modifying_date, text, source, author, ispublished, isheadline, Contexts, Images");
				insertSql.Append(" values ( @headline, @creation_date, @newsdate, @begindate, @enddate, @summary," +
					" @creation_user, @modifying_user, @modifying_date, @text, @source, @author, @ispublished," +
					" @isheadline, @Contexts, @Images)");

                LightBaseCommand command = new LightBaseCommand(insertSql.ToString(), connection);
                command.Parameters.Add("headline", newsToAdd.Headline);
                command.Parameters.Add("creation_date", newsToAdd.CreationDate);
                command.Parameters.Add("newsdate", newsToAdd.NewsDate);
                command.Parameters.Add("begindate", newsToAdd.BeginDate);
                command.Parameters.Add("enddate", newsToAdd.EndDate);
                command.Parameters.Add("summary", newsToAdd.Summary);
                command.Parameters.Add("creation_user", newsToAdd.Creator);
                command.Parameters.Add("modifying_date", newsToAdd.ModifyingDate);
                command.Parameters.Add("modifying_user", newsToAdd.LastModifier);
                command.Parameters.Add("text", newsToAdd.Text);
                command.Parameters.Add("source", newsToAdd.Source);
                command.Parameters.Add("author", newsToAdd.Author);
                command.Parameters.Add("ispublished", newsToAdd.IsPublished); 
                command.Parameters.Add("isheadline", newsToAdd.IsHeadline);
                // Each id in Contexts must be a boxed long; CreateContextArray unboxes it as long,
                // so a boxed int throws InvalidCastException.
                command.Parameters.Add("Contexts", CreateContextArray(newsToAdd.Contexts));
									
				// This must run before CreateImageArray, because AddOrUpdateImageData gives each
				// new image its Path and that Path is what gets stored in the Images group. Files
				// are copied and deleted before the insert runs, so a failed insert leaves them on
				// disk as they now are.
				PersistImageData(newsToAdd);
				command.Parameters.Add("Images", CreateImageArray(newsToAdd.Images));

				command.ExecuteNonQuery();

				// LightBase provider needs this kind of query to return the latest identity from insertion
				LightBaseCommand idCommand = new LightBaseCommand("@@id", connection);
				// Same identity query as AddContext, run on the same still-open connection right
				// after the insert.
				long id = Convert.ToInt64(idCommand.ExecuteScalar());

				newsToAdd.Id = id;
				// Reached only if the insert and the identity query succeed; if either throws, the
				// removed-images list is kept.
				newsToAdd.ClearRemovedImageCollection();
			}
			finally
			{
				connection.Close();
			}
		}

        /// <summary>
        /// Rewrites every column of the row, including both groups, so the News object must be
        /// fully loaded (for example by GetNews(long)); anything left unset is stored as it stands.
        /// </summary>
        public void SaveNews(News newsToSave)
        {
            LightBaseConnection connection = GetConnection();
            try
            {
                connection.Open();

                StringBuilder updateSql = new StringBuilder("update ");
				updateSql.Append(Util.GetSettings().NewsExtentName);
                updateSql.Append(" set headline=@headline, creation_date=@creation_date, newsdate=@newsdate," +
					" begindate=@begindate, enddate=@enddate, summary=@summary, creation_user=@creation_user," +
					" modifying_user=@modifying_user, modifying_date=@modifying_date," +
                    " text=@text, source=@source, author=@author, ispublished=@ispublished," +
                    " isheadline=@isheadline, Contexts=@Contexts, Images=@Images where id=@id");

                LightBaseCommand command = new LightBaseCommand(updateSql.ToString(), connection);
                command.Parameters.Add("headline", newsToSave.Headline);
                command.Parameters.Add("creation_date", newsToSave.CreationDate);
                command.Parameters.Add("newsdate", newsToSave.NewsDate);
                command.Parameters.Add("begindate", newsToSave.BeginDate);
                command.Parameters.Add("enddate", newsToSave.EndDate);
                command.Parameters.Add("summary", newsToSave.Summary);
                command.Parameters.Add("creation_user", newsToSave.Creator);
                command.Parameters.Add("modifying_date", newsToSave.ModifyingDate);
                command.Parameters.Add("modifying_user", newsToSave.LastModifier);
                command.Parameters.Add("text", newsToSave.Text);
                command.Parameters.Add("source", newsToSave.Source);
                command.Parameters.Add("author", newsToSave.Author);
                command.Parameters.Add("ispublished", newsToSave.IsPublished);
                command.Parameters.Add("isheadline", newsToSave.IsHeadline);
                command.Parameters.Add("Contexts", CreateContextArray(newsToSave.Contexts));

				// As in AddNews, image files are written before the Images array is built, so that
				// new images already carry their Path.
				PersistImageData(newsToSave);
				command.Parameters.Add("Images", CreateImageArray(newsToSave.Images));

                command.Parameters.Add("id", newsToSave.Id);
                command.ExecuteNonQuery();
				// Cleared only after ExecuteNonQuery returns; if the update throws, RemovedImages
				// still holds the entries.
				newsToSave.ClearRemovedImageCollection();
            }
            finally
            {
                connection.Close();
            }
        }
        

		/// <summary>
		/// Each image becomes one inner array in the order key, label, extension, path. That order
		/// matches the image_key, image_label, image_extension and image_path columns that
		/// CreateImage reads back. An empty collection gives an empty outer array.
		/// </summary>
		private object[] CreateImageArray(ICollection images)
		{
			object[] imagesArray = new object[images.Count];
			int index = 0;
			foreach(Image image in images)
			{
				object[] imageObjectArray = new object[4];
				imageObjectArray[0] = image.Key;
				imageObjectArray[1] = image.Label;
				imageObjectArray[2] = image.Extension;
				imageObjectArray[3] = image.Path;;
				imagesArray[index] = imageObjectArray;
				index++;
			}			
			return imagesArray;
		}	

		/// <summary>
		/// New or changed images are handled first, then removed ones. Both loops only touch files,
		/// not the database.
		/// </summary>
		private void PersistImageData(News newsToSave)
		{
			foreach(Image image in newsToSave.Images)
			{
				AddOrUpdateImageData(image);
			}

			foreach(Image image in newsToSave.RemovedImages)
			{
				DeleteImageData(image);
			}
		}

		/// <summary>
		/// An image with no TempPath has no pending file and is skipped. An image that already has
		/// a Path is overwritten in place (File.Copy with overwrite true) and keeps its location.
		/// </summary>
		private void AddOrUpdateImageData(Image image)
		{
			if(image.TempPath == null) { return; }

			if(image.Path != null)
			{
				File.Copy(image.TempPath, image.AbsolutePath, true);
				image.TempPath = null;
				return;
			}

			string imageRootPath = Util.GetSettings().ImagesPath;
			// Finds the highest-numbered subfolder of the images root. Every subfolder name must
			// parse as a long, or long.Parse throws. With no subfolders, the number stays 0, so
			// folder 0 is used and created.
			string[] imageSubDirectories = Directory.GetDirectories(imageRootPath);
			long highestImageDirectoryNumber = 0;
			foreach(string imageSubDirectory in imageSubDirectories)
			{
				string imageSubDirectoryNumberString = 
                    imageSubDirectory.Substring(imageSubDirectory.LastIndexOf(Path.DirectorySeparatorChar) + 1);
				long imageSubDirectoryNumber = long.Parse(imageSubDirectoryNumberString);
				if(imageSubDirectoryNumber > highestImageDirectoryNumber)
				{
					highestImageDirectoryNumber = imageSubDirectoryNumber;
				}
			}

			string imageSubPath = string.Format(@"{0}\{1}", imageRootPath, highestImageDirectoryNumber);
			if(!Directory.Exists(imageSubPath))
			{
				Directory.CreateDirectory(imageSubPath);
			}

			string[] imagesInThisSubPath = Directory.GetFiles(imageSubPath);
			// Once the current folder holds more than 100 files, the next number is used and that
			// folder is created. For example, with 101 files in folder 3, the new image goes into
			// folder 4.
			if(imagesInThisSubPath.Length > 100)
			{
				highestImageDirectoryNumber++;
				string newImageSubPath = string.Format(@"{0}\{1}", imageRootPath, highestImageDirectoryNumber);
				Directory.CreateDirectory(newImageSubPath);
			}

			Guid guid = Guid.NewGuid();
			// Guid.ToString() gives 36 characters with hyphens; the first 30 keep the first four
			// groups and six digits of the last. The name is relative to the images root, such as
			// 4\<30 chars>.jpg, and the loop draws again while that file already exists.
			string fileBaseName = guid.ToString().Substring(0, 30);
            string imageUniqueFileName = string.Format(@"{0}\{1}.{2}", highestImageDirectoryNumber, 
				fileBaseName, image.Extension);
			while(File.Exists(string.Format(@"{0}\{1}", imageRootPath, imageUniqueFileName)))
			{
				fileBaseName = Guid.NewGuid().ToString().Substring(0, 30);
                imageUniqueFileName = string.Format(@"{0}\{1}.{2}", highestImageDirectoryNumber,
					fileBaseName, image.Extension);
			}

			image.Path = imageUniqueFileName;
			// Unlike the overwrite above, this copy has no overwrite flag, so it throws if the
			// target already exists. TempPath is cleared only after the copy succeeds.
			File.Copy(image.TempPath, image.AbsolutePath);

			image.TempPath = null;
		}

		/// <summary>
		/// A file that is already gone is ignored, so removing the same image twice does not throw.
		/// </summary>
		private void DeleteImageData(Image image)
		{
			if(File.Exists(image.AbsolutePath))
				File.Delete(image.AbsolutePath);
		}

		/// <summary>
		/// Each context id becomes a one-element inner array, read back by CreateNews and
		/// LoadAllProperties as the context_id column.
		/// </summary>
		private object[] CreateContextArray(ICollection contexts)
		{
			object[] contextsArray = new object[contexts.Count];
			int index = 0;
			foreach(long id in contexts)
			{
				object[] contextObjectArray = new object[1];
				contextObjectArray[0] = id;
				contextsArray[index] = contextObjectArray;
				index++;
			}			
			return contextsArray;
		}	


		/// <summary>
		/// Reads only the Images group of one news row and filters it in memory. Single quotes in
		/// the key are doubled for the DataTable.Select expression, so O'Neil becomes 'O''Neil',
		/// and a null key is matched as an empty string.
		/// </summary>
		public Image GetImage(long newsId, string imageKey)
		{
			LightBaseConnection connection = GetConnection();
			LightBaseDataReader reader = null;
			try
			{
				string selectSql = string.Format("select Images from {0} where id=@id",
					Util.GetSettings().NewsExtentName);
				connection.Open();
				LightBaseCommand command = new LightBaseCommand(selectSql, connection);
				command.Parameters.Add("id", newsId);
				reader = command.ExecuteReader();
				if(reader.Read() && reader["Images"] is DataTable)
				{
					DataTable newsImagedataTable = (DataTable) reader["Images"];
					DataRow[] imageCollection = newsImagedataTable.Select(
						string.Format("image_key = '{0}'", (imageKey ?? string.Empty).Replace("'", "''")));
					// Returns an image only when exactly one row matches. No match, duplicate
					// keys, a missing row or a non-table Images value all give null.
					if(imageCollection.Length == 1)
					{
						return CreateImage(imageCollection[0]);
					}
				}
				return null;
			}
			finally
			{
				if(reader != null) {reader.Close();}
				connection.Close();
			}
		}


		/// <summary>
		/// Each name is compared against fixed property names. Unknown names are ignored, and a
		/// name listed twice is loaded twice; for Contexts and Images that adds their entries
		/// again. With no names at all, the loop does nothing and LoadAllProperties fills every
		/// field instead.
		/// </summary>
		private News CreateNews(LightBaseDataReader reader,  params string[] propertiesToLoad)
		{
			News news = new News();

			foreach(string propertyToLoad in propertiesToLoad)
			{
				if(propertyToLoad=="Id")
					news.Id = Convert.ToInt64(reader["id"]);
				if(propertyToLoad=="Creator")			
					news.Creator = Convert.ToString(reader["creation_user"]);
				if(propertyToLoad=="Headline")
					news.Headline = Convert.ToString(reader["headline"]);
				if(propertyToLoad=="CreationDate")
					news.CreationDate = GetDateTime(reader["creation_date"]);
				if(propertyToLoad=="NewsDate")
					news.NewsDate = GetDateTime(reader["newsdate"]);
				if(propertyToLoad=="BeginDate")
					news.BeginDate = GetDateTime(reader["begindate"]);
				if(propertyToLoad=="EndDate")
					news.EndDate = GetDateTime(reader["enddate"]);
				if(propertyToLoad=="Summary")
					news.Summary = Convert.ToString(reader["summary"]);
				if(propertyToLoad=="LastModifier")
					news.LastModifier = Convert.ToString(reader["modifying_user"]);
				if(propertyToLoad=="ModifyingDate")
					news.ModifyingDate = GetDateTime(reader["modifying_date"]);
				if(propertyToLoad=="Text")
					news.Text = Convert.ToString(reader["text"]);
				if(propertyToLoad=="Source")
					news.Source = Convert.ToString(reader["source"]);
				if(propertyToLoad=="Author")
					news.Author = Convert.ToString(reader["author"]);
				if(propertyToLoad=="IsPublished")
					news.IsPublished = Convert.ToBoolean(reader["ispublished"]);
				if(propertyToLoad=="IsHeadline")
					news.IsHeadline = Convert.ToBoolean(reader["isheadline"]);

				// The group is only read when the provider returned it as a DataTable; otherwise
				// the collection stays as the new News created it.
				if(propertyToLoad=="Contexts" && reader["Contexts"] is DataTable)
				{
					DataTable newsContextdataTable = (DataTable) reader["Contexts"];
					foreach(DataRow contextRow in newsContextdataTable.Rows)
					{
						long id = Convert.ToInt64(contextRow["context_id"]);
						news.Contexts.Add(id);
					}
				}
				if(propertyToLoad=="Images" && reader["Images"] is DataTable)
				{
					DataTable newsImagedataTable = (DataTable) reader["Images"];
					foreach(DataRow image in newsImagedataTable.Rows)
					{
                        news.Add(CreateImage(image));
					}
				}
			}

			if(propertiesToLoad==null || propertiesToLoad.Length==0)
				LoadAllProperties(reader,news);

			return news;
		}

		/// <summary>
		/// Used by GetNews(long) through CreateNews. Date columns go through GetDateTime, and both
		/// group columns are read only if they come back as DataTables.
		/// </summary>
		private void LoadAllProperties(LightBaseDataReader reader, News news)
		{
			news.Id = Convert.ToInt64(reader["id"]);
			news.Creator = Convert.ToString(reader["creation_user"]);
			news.Headline = Convert.ToString(reader["headline"]);
			news.CreationDate = GetDateTime(reader["creation_date"]);
			news.NewsDate = GetDateTime(reader["newsdate"]);
			news.BeginDate = GetDateTime(reader["begindate"]);
			news.EndDate = GetDateTime(reader["enddate"]);
			news.Summary = Convert.ToString(reader["summary"]);
			news.LastModifier = Convert.ToString(reader["modifying_user"]);
			news.ModifyingDate = GetDateTime(reader["modifying_date"]);
			news.Text = Convert.ToString(reader["text"]);
			news.Source = Convert.ToString(reader["source"]);
			news.Author = Convert.ToString(reader["author"]);
			news.IsPublished = Convert.ToBoolean(reader["ispublished"]);
			news.IsHeadline = Convert.ToBoolean(reader["isheadline"]);
				if(reader["Contexts"] is DataTable)
				{
					DataTable newsContextdataTable = (DataTable) reader["Contexts"];
					foreach(DataRow contextRow in newsContextdataTable.Rows)
					{
						long id = Convert.ToInt64(contextRow["context_id"]);
						news.Contexts.Add(id);
					}
				}
				if(reader["Images"] is DataTable)
				{
					DataTable newsImagedataTable = (DataTable) reader["Images"];
					foreach(DataRow imageRow in newsImagedataTable.Rows)
					{
						Image image = CreateImage(imageRow);
						news.Add(image);
					}
				}
		}

		

		/// <summary>
		/// Any value that is not a DateTime, such as DBNull, becomes DateTime.MinValue instead of
		/// throwing.
		/// </summary>
		private DateTime GetDateTime(object objectFromReader)
		{
			if(objectFromReader is DateTime)
			{
				return (DateTime)objectFromReader;
			}
			return System.DateTime.MinValue;
		}

		/// <summary>
		/// Reads the four image columns by name. DBNull values become empty strings, so a stored
		/// image with no path gets an empty Path rather than null.
		/// </summary>
		private Image CreateImage(DataRow newsImage)
		{
			Image image = new Image();
			image.Key = Convert.ToString(newsImage["image_key"]);
			image.Label = Convert.ToString(newsImage["image_label"]);
			image.Extension = Convert.ToString(newsImage["image_extension"]);
			image.Path = Convert.ToString(newsImage["image_path"]);
			return image;
		}

		#endregion News Methods and Functions

		/// <summary>
		/// Every list returned by this class is a plain ArrayList created here.
		/// </summary>
		private IList CreateIList()
		{
			return new ArrayList();
		}
	}
}

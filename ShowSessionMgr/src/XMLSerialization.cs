/*
 * Generic helpers that turn an object into XML and back, through a file, through a string, or
 * through an in-memory round trip used for copying. Each group has one full overload that does the
 * work, and shorter overloads that fill in defaults: UTF-8, indented output and no XML
 * declaration. Errors raised while serializing or deserializing are rethrown as a plain Exception
 * that carries the inner message and keeps the original as its inner exception.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Text;

namespace ShowSessionMgr
{
	public static class XMLSerialization
	{
		#region Serialize to File

		/// <summary>
		/// T must be a class with a public parameterless constructor. XmlSerializer needs that
		/// constructor to rebuild T.
		/// </summary>
		public static void SerializeToFile<T>(T objectToSerialize, string outputFile, Encoding encoding, bool indentCode, bool omitXMLDeclaration) where T : class, new()
		{
			if (objectToSerialize == null)
				throw new ArgumentNullException("objectToSerialize", "The object to serialize can't be null");

			if (String.IsNullOrEmpty(outputFile))
				throw new ArgumentNullException("outputFile", "The path of the output file can't be null");

			// For a bare file name such as "out.xml", this yields an empty string.
			// Directory.Exists then reports false, so the call throws unless the path has a
			// directory part.
			string outputPath = System.IO.Path.GetDirectoryName(outputFile);
			if (!System.IO.Directory.Exists(outputPath))
				throw new DirectoryNotFoundException(String.Format("The directory doesn't exist :\n{0}", outputPath));

			XmlWriterSettings xmlSettings = new XmlWriterSettings();
			xmlSettings.Indent = indentCode;
			xmlSettings.Encoding = encoding;
			xmlSettings.OmitXmlDeclaration = omitXMLDeclaration;
			// Creating the writer creates or overwrites the output file before serializing starts.
			// The using block disposes the writer and closes the file even when serialization
			// throws.
			using (XmlWriter xmlWriter = XmlWriter.Create(outputFile, xmlSettings))
			{
				if (xmlWriter == null)
					throw new Exception("Impossible to create the XML serializer");

				XmlSerializerNamespaces xmlNamespaces = new XmlSerializerNamespaces();
				// Mapping the empty prefix to the empty namespace stops XmlSerializer from adding
				// its default xsi and xsd declarations to the root element.
				xmlNamespaces.Add("", "");

				XmlSerializer serializer = new XmlSerializer(typeof(T));

				try
				{
					serializer.Serialize(xmlWriter, objectToSerialize, xmlNamespaces);
				}
				catch (Exception ex)
				{
					throw new Exception("Impossible to serialize the object\n" + ex.Message, ex);
				}
			}
		}

		/// <summary>
		/// Omits the XML declaration. The other settings are passed through unchanged.
		/// </summary>
		public static void SerializeToFile<T>(T objectToSerialize, string outputFile, Encoding encoding, bool indentCode) where T : class, new()
		{
			SerializeToFile<T>(objectToSerialize, outputFile, encoding, indentCode, true);
		}

		public static void SerializeToFile<T>(T objectToSerialize, string outputFile, Encoding encoding) where T : class, new()
		{
			SerializeToFile<T>(objectToSerialize, outputFile, encoding, true, true);
		}

		public static void SerializeToFile<T>(T objectToSerialize, string outputFile) where T : class, new()
		{
			// Defaults to UTF-8, indented output and no XML declaration.
			SerializeToFile<T>(objectToSerialize, outputFile, Encoding.UTF8, true, true);
		}

		#endregion

		#region Deserialize from File

		public static T DeserializeFromFile<T>(string inputFile) where T : class, new()
		{
			return DeserializeFromFile<T>(inputFile, Encoding.UTF8);
		}

		/// <summary>
		/// Reads the file as text with the given encoding. A byte order mark at the start of the
		/// file can override that encoding when the reader detects it.
		/// </summary>
		public static T DeserializeFromFile<T>(string inputFile, Encoding encoding) where T : class, new()
		{
			if (String.IsNullOrEmpty(inputFile))
				throw new ArgumentNullException("inputFile", "The input file can't be null");

			if (!File.Exists(inputFile))
				throw new FileNotFoundException("The input file doesn't exist:\n" + inputFile);

			using (TextReader textReader = new StreamReader(inputFile, encoding))
			{
				XmlSerializer serializer = new XmlSerializer(typeof(T));

				try
				{
					return (T)serializer.Deserialize(textReader);
				}
				catch (Exception ex)
				{
					// Parse and type errors surface here wrapped, while a missing file or path was
					// rejected earlier with its own exception type.
					throw new Exception("Impossible to deserialize the XML file\n" + ex.Message, ex);
				}
			}
		}

		#endregion

		#region Serialize to string

		public static string SerializeToString<T>(T objectToSerialize, Encoding encoding, bool indentCode, bool omitXMLDeclaration) where T : class, new()
		{
			if (objectToSerialize == null)
				throw new ArgumentNullException("objectToSerialize", "The object to serialize can't be null");

			XmlWriterSettings xmlSettings = new XmlWriterSettings();
			xmlSettings.Indent = indentCode;
			xmlSettings.Encoding = encoding;
			xmlSettings.OmitXmlDeclaration = omitXMLDeclaration;
			// The writer is declared inside the stream's using, so it is disposed first. The
			// stream stays readable until the result has been read out.
			using (MemoryStream textStream = new MemoryStream())
			using (XmlWriter xmlWriter = XmlWriter.Create(textStream, xmlSettings))
			{
				if (xmlWriter == null)
					throw new Exception("Impossible to create the XML serializer");

				XmlSerializerNamespaces xmlNamespaces = new XmlSerializerNamespaces();
				xmlNamespaces.Add("", "");

				XmlSerializer serializer = new XmlSerializer(typeof(T));

				try
				{
					serializer.Serialize(xmlWriter, objectToSerialize, xmlNamespaces);
				}
				catch (Exception ex)
				{
					throw new Exception("Impossible to serialize the object\n" + ex.Message, ex);
				}

                // GetBuffer returns the whole underlying array, which can be longer than what was
                // written. Only the first Length bytes are decoded, in the same encoding the
                // writer used.
                return encoding.GetString(textStream.GetBuffer(), 0, (int)textStream.Length);
            }
        }

        public static string SerializeToString<T>(T objectToSerialize, Encoding encoding, bool indentCode) where T : class, new()
        {
            return XMLSerialization.SerializeToString(objectToSerialize, encoding, indentCode, true);
        }

        public static string SerializeToString<T>(T objectToSerialize, Encoding encoding) where T : class, new()
        {
            return XMLSerialization.SerializeToString(objectToSerialize, encoding, true, true);
        }

        public static string SerializeToString<T>(T objectToSerialize) where T : class, new()
        {
            return XMLSerialization.SerializeToString(objectToSerialize, Encoding.UTF8, true, true);
        }

        #endregion

        #region Deserialize from string

        public static T DeserializeFromString<T>(string inputXML) where T : class, new()
        {
            // An empty string is rejected with ArgumentNullException as well as null.
            if (String.IsNullOrEmpty(inputXML))
                throw new ArgumentNullException("inputXML", "The input XML string can't be null");
                
            using (TextReader textReader = new StringReader(inputXML))
            using (XmlReader xmlReader = XmlReader.Create(textReader))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));

                try
                {
                    return (T)serializer.Deserialize(xmlReader);
                }
                catch (Exception ex)
                {
                    throw new Exception("Impossible to deserialize the XML string\n" + ex.Message, ex);
                }
            }
        }

        #endregion

        #region Clone

        /// <summary>
        /// Copies by serializing into memory and reading the result back. Only members that
        /// XmlSerializer writes reach the copy, and no constructor constraint is enforced here.
        /// </summary>
        public static T Clone<T>(T objectToClone)
        {
            using (MemoryStream textStream = new MemoryStream())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                serializer.Serialize(textStream, objectToClone);
                // Rewinds the stream to the start. Without this step, Deserialize would begin
                // reading at the end of what was just written.
                textStream.Position = 0;

                return (T)serializer.Deserialize(textStream);
            }
        }

        #endregion

    }


}

using System;
using System.Linq;
using System.Text;

using System.Xml;
using System.IO;
using System.Xml.Serialization;

namespace ShowSessionMgr
{
	#region ZalbezoXMLSerialization class

	/// <summary>
	/// Static helpers that turn objects into XML files or strings with XmlSerializer, read them
	/// back, and deep-copy them by a serialize and deserialize round trip; T needs a public
	/// parameterless constructor.
	/// </summary>
	public static class ZalbezoXMLSerialization
	{
		#region Public methods

		#region Serialization

		/// <summary>
		/// Serialize an object into an XML file
		/// </summary>
		/// <typeparam name="T">The type of the object to serialize</typeparam>
		/// <param name="objectToSerialize">The object to serialize</param>
		/// <param name="outputFile">The full path to the file used to store the serialization of the object</param>
		/// <param name="encoding">The encoding type</param>
		/// <param name="indentCode">Format the output file to make it readable</param>
		/// <param name="omitXMLDeclaration">Keep or remove the XML file header</param>
		public static void SerializeToFile<T>(
			T objectToSerialize,
			string outputFile,
			Encoding encoding,
			bool indentCode,
			bool omitXMLDeclaration)
			where T : class, new()
		{
			// Check the input
			if (objectToSerialize == null)
			{
				// A null object is refused here so the error names the argument instead of
				// surfacing from inside the serializer.
				throw new ArgumentNullException("objectToSerialize",
					"The object to serialize can't be null");
			}
			if (string.IsNullOrEmpty(outputFile))
			{
				// An empty path is refused too, although the exception type says null.
				throw new ArgumentNullException("outputFile",
					"The path of the output file can't be null");
			}
			string pathToDirectory = Path.GetDirectoryName(outputFile);
			if (!Directory.Exists(pathToDirectory))
			{
				// Only the parent directory is checked; it is never created, so callers must make
				// it before saving.
				throw new DirectoryNotFoundException(
					string.Format("The directory doesn't exist :\n{0}",
						pathToDirectory));
			}

			// Create the serialization settings
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = indentCode;
			settings.Encoding = encoding;
			settings.OmitXmlDeclaration = omitXMLDeclaration;

			// Create the serializer
			using (XmlWriter writer = XmlWriter.Create(outputFile, settings))
			{
				// XmlWriter.Create throws rather than returning null, so this branch is a guard
				// only.
				if (writer == null)
				{
					throw new Exception("Impossible to create the XML serializer");
				}

				// Set some serialization options
				XmlSerializerNamespaces        ns = new XmlSerializerNamespaces();
				// An empty prefix mapped to an empty namespace stops the default xsi and xsd
				// declarations from being written on the root element.
				ns.Add("", "");
				XmlSerializer        serializer = new XmlSerializer(typeof(T));

				// Serialize the object into an XML stream
				try
				{
					// Any serializer failure is rewrapped with its message kept and the original
					// kept as the inner exception.
					serializer.Serialize(writer, objectToSerialize, ns);
				}
				catch (Exception e)
				{
					// The file is already created and may be left partly written when this is
					// thrown.
					throw new Exception(
						"Impossible to serialize the object\n" + e.Message, e);
				}
			}
		}

		/// <summary>
		/// Serialize an object into an XML file
		/// </summary>
		/// <typeparam name="T">The type of the object to serialize</typeparam>
		/// <param name="objectToSerialize">The object to serialize</param>
		/// <param name="outputFile">The full path to the file used to store the serialization of the object</param>
		/// <param name="encoding">The encoding type</param>
		/// <param name="indentCode">Format the output file to make it readable</param>
		public static void SerializeToFile<T>(
			T objectToSerialize,
			string outputFile,
			Encoding encoding,
			bool indentCode)
			where T : class, new()
		{
			SerializeToFile<T>(objectToSerialize, outputFile,
				encoding, indentCode, true);
		}

		/// <summary>
		/// Serialize an object into an XML file
		/// </summary>
		/// <typeparam name="T">The type of the object to serialize</typeparam>
		/// <param name="objectToSerialize">The object to serialize</param>
		/// <param name="outputFile">The full path to the file used to store the serialization of the object</param>
		/// <param name="encoding">The encoding type</param>
		public static void SerializeToFile<T>(
			T objectToSerialize,
			string outputFile,
			Encoding encoding)
			where T : class, new()
		{
			SerializeToFile<T>(objectToSerialize, outputFile,
				encoding, true, true);
		}

		/// <summary>
		/// Serialize an object into an XML file
		/// </summary>
		/// <typeparam name="T">The type of the object to serialize</typeparam>
		/// <param name="objectToSerialize">The object to serialize</param>
		/// <param name="outputFile">The full path to the file used to store the serialization of the object</param>
		public static void SerializeToFile<T>(
			T objectToSerialize,
			string outputFile)
			where T : class, new()
		{
			SerializeToFile<T>(objectToSerialize, outputFile,
				Encoding.UTF8, true, true);
		}

		#endregion

		#region Deserialization

		/// <summary>
		/// Deserialize an XML file into an object instance
		/// </summary>
		/// <typeparam name="T">The type of the object to create</typeparam>
		/// <param name="inputFile">The full path to the file used to create the object</param>
		/// <returns>The new object instance</returns>
		public static T DeserializeFromFile<T>(string inputFile)
			where T : class, new()
		{
			return DeserializeFromFile<T>(inputFile, Encoding.UTF8);
		}

		/// <summary>
		/// Deserialize an XML file into an object instance
		/// </summary>
		/// <typeparam name="T">The type of the object to create</typeparam>
		/// <param name="inputFile">The full path to the file used to create the object</param>
		/// <param name="encoding">The file encoding type</param>
		/// <returns>The new object instance</returns>
		public static T DeserializeFromFile<T>(
			string inputFile,
			Encoding encoding)
			where T : class, new()
		{
			// Check the input
			if (string.IsNullOrEmpty(inputFile))
			{
				// An empty path is rejected the same way as a null path.
				throw new ArgumentNullException("inputFile",
					"The input file can't be null");
			}
			if (!File.Exists(inputFile))
			{
				// Checking first gives a clear message, but the file can still vanish before it is
				// opened.
				throw new FileNotFoundException(
					"The input file doesn't exist:\n" + inputFile);
			}

			// Create the file reader
			using (TextReader reader = new StreamReader(inputFile, encoding))
			{
				// Create the serializer
				XmlSerializer serializer = new XmlSerializer(typeof(T));

				// Malformed XML or a root element that does not match T ends up here, wrapped with
				// the original as the inner exception.
				try
				{
					// Deserialize the object
					return (T)serializer.Deserialize(reader);
				}
				catch (Exception e)
				{
					throw new Exception(
						"Impossible to deserialize the XML file\n" + e.Message, e);
				}
			}
		}

		#endregion

		#region Serialization to string

		/// <summary>
		/// Serialize an object into a string
		/// </summary>
		/// <typeparam name="T">The type of the object to serialize</typeparam>
		/// <param name="objectToSerialize">The object to serialize</param>
		/// <param name="encoding">The encoding type</param>
		/// <param name="indentCode">Format the output string to make it readable</param>
		/// <param name="omitXMLDeclaration">Keep or remove the XML file header</param>
		public static string SerializeToString<T>(
			T objectToSerialize,
			Encoding encoding,
			bool indentCode,
			bool omitXMLDeclaration)
			where T : class, new()
		{
			// Check the input
			if (objectToSerialize == null)
			{
				// Same null rule as the file version.
				throw new ArgumentNullException("objectToSerialize",
					"The object to serialize can't be null");
			}

			// Create the serialization settings
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = indentCode;
			settings.Encoding = encoding;
			settings.OmitXmlDeclaration = omitXMLDeclaration;

			// Create the serialization stream
			using (MemoryStream stream = new MemoryStream())
			{
				// Create the serializer
				using (XmlWriter writer = XmlWriter.Create(stream, settings))
				{
					// As in the file version, this branch is a guard only.
					if (writer == null)
					{
						throw new Exception("Impossible to create the XML serializer");
					}

					// Set some serialization options
					XmlSerializerNamespaces        ns = new XmlSerializerNamespaces();
					// Same empty namespace mapping as the file version, so both outputs match.
					ns.Add("", "");
					XmlSerializer        serializer = new XmlSerializer(typeof(T));

					// Serialize the object into an XML stream
					try
					{
						// Failures are wrapped the same way as in the file version.
						serializer.Serialize(writer, objectToSerialize, ns);
					}
					catch (Exception e)
					{
						throw new Exception(
							"Impossible to serialize the object\n" + e.Message, e);
					}

					// Return the linearized object
					writer.Flush();
					// Flush must run before ToArray or buffered text is lost. A byte order mark
					// written by the encoding, which UTF8 does, stays in the string as a leading
					// character.
					return encoding.GetString(stream.ToArray());
				}
			}
		}

		/// <summary>
		/// Serialize an object into a string
		/// </summary>
		/// <typeparam name="T">The type of the object to serialize</typeparam>
		/// <param name="objectToSerialize">The object to serialize</param>
		/// <param name="encoding">The encoding type</param>
		/// <param name="indentCode">Format the output string to make it readable</param>
		public static string SerializeToString<T>(
			T objectToSerialize,
			Encoding encoding,
			bool indentCode)
			where T : class, new()
		{
			return SerializeToString<T>(objectToSerialize, encoding, indentCode, true);
		}

		/// <summary>
		/// Serialize an object into a string
		/// </summary>
		/// <typeparam name="T">The type of the object to serialize</typeparam>
		/// <param name="objectToSerialize">The object to serialize</param>
		/// <param name="encoding">The encoding type</param>
		public static string SerializeToString<T>(
			T objectToSerialize,
			Encoding encoding)
			where T : class, new()
		{
			return SerializeToString<T>(objectToSerialize, encoding, true, true);
		}

		/// <summary>
		/// Serialize an object into a string
		/// </summary>
		/// <typeparam name="T">The type of the object to serialize</typeparam>
		/// <param name="objectToSerialize">The object to serialize</param>
		public static string SerializeToString<T>(T objectToSerialize)
			where T : class, new()
		{
			return SerializeToString<T>(objectToSerialize, Encoding.UTF8, true, true);
		}

		#endregion

		#region Deserialization from a string

		/// <summary>
		///  Deserialize an XML string into an object instance
		/// </summary>
		/// <typeparam name="T">The type of the object to create</typeparam>
		/// <param name="inputXML">The string used to create the object</param>
		/// <returns>The new object instance</returns>
		public static T DeserializeFromString<T>(string inputXML)
			where T : class, new()
		{
			// Check the input
			if (string.IsNullOrEmpty(inputXML))
			{
				// An empty string is rejected with the same exception type as null.
				throw new ArgumentNullException("inputXML",
					"The input XML string can't be null");
			}

			// Create the string reader
			using (StringReader reader = new StringReader(inputXML))
			{
				// Create the XML reader
				using (XmlReader xmlReader = XmlReader.Create(reader))
				{
					// Create the serializer
					XmlSerializer serializer = new XmlSerializer(typeof(T));

					// Wrapping keeps the original exception as the inner one so the XML position
					// stays available.
					try
					{
						// Deserialize the object
						return (T)serializer.Deserialize(xmlReader);
					}
					catch (Exception e)
					{
						throw new Exception(
							"Impossible to deserialize the XML string\n" + e.Message, e);
					}
				}
			}
		}

		#endregion

		#region Cloning

		/// <summary>
		/// Clone an object that can be (de)serialized
		/// </summary>
		/// <typeparam name="T">The type of the object to clone</typeparam>
		/// <param name="objectToClone">The object to clone</param>
		/// <returns>A clone of the object</returns>
		public static T Clone<T>(T objectToClone)
		{
			// Unlike the other helpers this one has no class or constructor constraint and no null
			// check; only public read and write members survive the copy.
			using (MemoryStream buffer = new MemoryStream())
			{
				// Create a serializer
				XmlSerializer xml = new XmlSerializer(typeof(T));

				// Serialize the object into a stream
				xml.Serialize(buffer, objectToClone);
				// The stream must be rewound, or the reader starts at the end and finds no data.
				buffer.Position = 0;

				// Deserialize the stream into a new object
				T clone = (T)xml.Deserialize(buffer);

				// Return the new object
				return clone;
			}
		}

		#endregion

		#endregion
	}

	#endregion

}

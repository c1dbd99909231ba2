namespace AlvoVex.Apps.Web.GoldenNews {
	using System;
	using System.Xml;
	using System.Web;
	using AlvoVex.GoldenControls.Web.UI;
	using System.Collections.Generic;
	using System.Collections;
	using System.Drawing;

	/// <summary>
	/// 	Esta classe auxilia na formatação do texto utilizando a 
	///		marcação especial da classe ImageMetaTag	
	/// </summary>
	public class NewsTextFormatter : ITextFormatter {
		
		#region CONSTANTES

			private const string INVALID_META_TAGS_MESSAGE = "Não foi possível analisar o texto. Existem erros nas meta-tags.";

			private const string INVALID_IMAGE_DIMENSIONS_MESSAGE = "Dimensões em NewsImage (width ou height) com valores inválidos.";
		
			public const string NEWS_IMAGE_TAG_NAME = "NewsImage";

			public const string NEWS_IMAGE_HEIGHT_ATTRIBUTE_NAME = "height";

			public const string NEWS_IMAGE_WIDTH_ATTRIBUTE_NAME = "width";

			public const string NEWS_IMAGE_ALIGN_ATTRIBUTE_NAME = "align";

			public const string NEWS_IMAGE_KEY_ATTRIBUTE_NAME = "key";
		
		#endregion
		#region "propriedades privadas"
			
			protected AlvoVex.GoldenNews.News objNews;
			private INewsImageFormatter newsImageFormatter;

		#endregion
		
		#region "Construtor"
			
			public NewsTextFormatter(AlvoVex.GoldenNews.News objNews, INewsImageFormatter newsImageFormatter) {	
				this.objNews = objNews;					
				this.newsImageFormatter = newsImageFormatter;
			}
			
		#endregion
		
		#region "Propriedades"
		
			protected INewsImageFormatter NewsImageFormatter {
				get {
					return newsImageFormatter;
				}
			}
		
		#endregion

		#region "Métodos públicos (implementação da interface)"
			public string Format() {

				return ParseTextMetaTags();

			}
		#endregion
		#region "Métodos Privados"

			/// <summary>
			/// 	Substitui todas as meta-tags da classe 
			///		ImageMetaTag por uma tag img 
			/// </summary>
			private string ParseTextMetaTags() {

				XmlDocument xmlDocument = null; 

				try {
					xmlDocument = GetNewsTextXmlDocument();
				} catch (XmlException ex) {
					return "&nbsp;<font color=\"red\">" + ex.Message + "</font>&nbsp;";
				}

				this.OnBeforeParseMetaTags(xmlDocument);

				XmlNodeList newsImages = xmlDocument.GetElementsByTagName(NEWS_IMAGE_TAG_NAME);

				foreach ( XmlNode newsImage in newsImages )	{

					//Pegando o Nome
					string imageKey = "";
					try {
						imageKey = newsImage.Attributes[NEWS_IMAGE_KEY_ATTRIBUTE_NAME].Value;
					} catch (Exception) {
						newsImage.InnerXml = "&nbsp;<font color=\"red\">&nbsp;Campo key é obrigatório em NewsImage&nbsp;</font>&nbsp;";
						continue;
					}

					// Pegando o Alinhamento
					string imageAlign = 
						(newsImage.Attributes[NEWS_IMAGE_ALIGN_ATTRIBUTE_NAME] == null? 
						 "": 
						 newsImage.Attributes[NEWS_IMAGE_ALIGN_ATTRIBUTE_NAME].Value ); 

					// Pegando a largura
					int imageWidth = 0;
										
					// Pegando a altura
					int imageHeight = 0;

					try {
						imageWidth = this.GetWidth(newsImage);

						// Pegando a altura
						imageHeight = this.GetHeight(newsImage);
						
					} catch (Exception ex) {
						newsImage.InnerXml = "&nbsp;<font color=\"red\">" + ex.Message + "</font>&nbsp;";
					}


					try {
						AlvoVex.GoldenNews.Image objDataImage = objNews.GetImageByKey(imageKey);
						if (objDataImage == null) throw new ArgumentOutOfRangeException(NEWS_IMAGE_KEY_ATTRIBUTE_NAME);

						AlvoVex.GoldenControls.Web.UI.Image objImageControl = new AlvoVex.GoldenControls.Web.UI.Image();
						objImageControl.Text = objDataImage.Label;
						objImageControl.Align = imageAlign;
						objImageControl.Width = imageWidth;
						objImageControl.Height = imageHeight;

						this.NewsImageFormatter.Format( objImageControl , objNews.Id , objDataImage.Key );
						newsImage.InnerXml = objImageControl.Render();

					} catch ( ArgumentOutOfRangeException ) {
						
						newsImage.InnerXml = "&nbsp;<font color=\"red\">Imagem cujo atributo key = " + imageKey + " não existe.</font>&nbsp;";
					}
				}
				
				string formatedImage = xmlDocument.InnerXml.Replace("<root>","");
				formatedImage = formatedImage.Replace("</root>","");

				return formatedImage;
				
			}
			
			protected virtual void OnBeforeParseMetaTags( XmlDocument xmlDocument) {}
			

			/// <summary>
			/// 	Esse método encapsula a coração do texto de uma notícia em uma tag root
			///		e retorna um XmlDocument que representa esse XML.
			/// </summary>
			private XmlDocument GetNewsTextXmlDocument() {
				try {
					string strXmlText = objNews.Text.Replace(NEWS_IMAGE_TAG_NAME.ToLower(),NEWS_IMAGE_TAG_NAME)
						.Replace(NEWS_IMAGE_TAG_NAME.ToUpper(),NEWS_IMAGE_TAG_NAME); 

					string strXmlData = "<root>" + strXmlText + "</root>";

					// Essa instrução pode causar uma XmlException, por isso
					// o tratamento do try/catch acima.
					XmlDocument objXmlNews = new XmlDocument();
					objXmlNews.XmlResolver = null;
					objXmlNews.LoadXml(strXmlData);

					return objXmlNews;

				} catch ( Exception ex ) {
					throw new XmlException(INVALID_META_TAGS_MESSAGE, ex); 
				}

			}

			/// <summary>
			/// Obtém todos as imagens referenciadas no texto formatado
			/// </summary>
			/// <returns>IEnumerable com as chaves das imagens referenciadas no texto</returns>
			public IEnumerable GetReferencedImagesKeys() {

				XmlDocument xmlNews = GetNewsTextXmlDocument();

				List<String> objList = new List<string>();

				XmlNodeList objNodes = xmlNews.GetElementsByTagName(NEWS_IMAGE_TAG_NAME);
				foreach (XmlNode objNode in objNodes) {
					objList.Add(objNode.Attributes[NEWS_IMAGE_KEY_ATTRIBUTE_NAME].Value);
				}
				
				XmlNodeList objNodes2 = xmlNews.GetElementsByTagName("img");
				foreach (XmlNode objNode in objNodes2) {
					string src = objNode.Attributes["src"].Value;
					string imageKey = this.GetImageKey(src);
					if (imageKey != null) {
						objList.Add(imageKey);
					}
				}

				return objList;
			}



			/// <summary>
			/// método que retorna a chave do atributo src da tag IMG do XHTML de forma correta,
			/// seja ele em formato "cs.download.ashx?imageKey=A" ou 
			/// "cs.download.ashx?newsid=0&amp;imagekey=xxx", 
			/// por exemplo
			/// </summary>
			protected string GetImageKey(string srcAttribute) {
				HttpRequest objRequest = new HttpRequest("", "http://temp", srcAttribute.Substring(srcAttribute.IndexOf("?") + 1));
				return objRequest["imagekey"];
			}




			/// <summary>
			/// Obtém o tamanho da imagem referenciada
			/// </summary>
			/// <param name="key">chave da imagem</param>
			/// <returns>Size da image referenciada no texto. Caso não encontre, retorna (0;0)</returns>
			public Size GetReferencedImageSize(string key)	{
				XmlDocument xmlNews = GetNewsTextXmlDocument();
				
				XmlNodeList objReferences = xmlNews.SelectNodes("//NewsImage[@key='" + key + "']");
				XmlNode objNode = null;

				//Checando, visto que o CS muda o strign de referencia da imagem
				if (objReferences.Count == 0) {
					objReferences = xmlNews.SelectNodes("//img");
					foreach (XmlNode node in objReferences) {
						if (this.GetImageKey(node.Attributes["src"].Value) == key) {
							objNode = node;
							break;
						}
					}
				} else {
					foreach (XmlNode node in objReferences) {
						objNode = node;
					}
				}

				if (objNode == null) {
					return new Size(0, 0);
				}

				return new Size() {
					Width = this.GetWidth(objNode), Height = this.GetHeight(objNode)
				};
			}
			
			/// <summary>
			/// Método auxiliar para a obtenção dos valores do atributo NEWS_IMAGE_HEIGHT_ATTRIBUTE_NAME de
			/// uma meta-tag NewsImage
			/// </summary>
			/// <param name="imageNode">nó da meta-tag NewsImage</param>
			/// <returns>Valor em inteiro do atributo NEWS_IMAGE_HEIGHT_ATTRIBUTE_NAME</returns>
			private int GetHeight(XmlNode imageNode) {
				if (imageNode.Attributes[NEWS_IMAGE_HEIGHT_ATTRIBUTE_NAME] == null) {
					return 0;
				}

				try {
					return int.Parse(imageNode.Attributes[NEWS_IMAGE_HEIGHT_ATTRIBUTE_NAME].Value);
				} catch (Exception ex) {
					throw new Exception(INVALID_IMAGE_DIMENSIONS_MESSAGE, ex);
				}
			}

			/// <summary>
			/// Método auxiliar para a obtenção dos valores do atributo NEWS_IMAGE_WIDTH_ATTRIBUTE_NAME de
			/// uma meta-tag NewsImage			
			/// </summary>
			/// <param name="imageNode">nó da meta-tag NewsImage</param>
			/// <returns>Valor em inteiro do atributo NEWS_IMAGE_WIDTH_ATTRIBUTE_NAME</returns>
			private int GetWidth(XmlNode imageNode) {
				if (imageNode.Attributes[NEWS_IMAGE_WIDTH_ATTRIBUTE_NAME] == null) {
					return 0;
				}

				try {
					return int.Parse(imageNode.Attributes[NEWS_IMAGE_WIDTH_ATTRIBUTE_NAME].Value);
				} catch (Exception ex) {
					throw new Exception(INVALID_IMAGE_DIMENSIONS_MESSAGE, ex);
				}
			}
			
		#endregion
	}
}

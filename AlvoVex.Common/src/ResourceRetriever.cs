using System;
using System.IO;
using System.Reflection;
using System.Web;

namespace AlvoVex.Common
{
    /// <summary>
    /// Classe utilitaria que retorna um recurso do CLR em formato TEXTO.
    /// O recurso deve ser colocado no projeto atual (que chama este metodo)
    /// e deve ser configurado como EMBEDDED-RESOURCE e COPY ALWAYS.
    /// OBS.: seguir CONVENCAO DE NOMES de NAMESPACES DO .NET!.
    /// </summary>
    public class ResourceRetriever
    {
        /// <param name="objAssembly">
        /// Um tecnica para obter a referencia do assembly atual:
        /// Assembly objAssemblyAtual = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Assembly;
        /// </param>
        /// <param name="sResourceId">
        /// Testar nome real do recurso usando o metodo: 
        /// objAssembly.GetManifestResourceNames()
        /// </param>
        public static string GetTextResource(Assembly objAssembly, string sResourceId)
        {	
            string sResource = "";
            String line = "";

            Stream stream = objAssembly.GetManifestResourceStream(sResourceId);
            if (stream != null) 
            { 
                StreamReader reader = new StreamReader(stream);
                // ReadLine drops the original line endings, so every line, including the last,
                // ends with "\n" in the result.
                while ((line = reader.ReadLine()) != null) 
                {
                    sResource += line + "\n";
                }
            }
            // A missing resource yields an empty string, not null.
            return sResource;
        }

        public static byte[] GetBinaryResource(Assembly objAssembly, string sResourceId)
        {
            Stream objStream = ResourceRetriever.GetStreamResource(objAssembly, sResourceId);
            if (objStream != null)
            {
                byte[] streamArray = new byte[objStream.Length];
                // A single Read call fills the array from the stream's Length; the returned array
                // is sized to the whole resource.
                objStream.Read(streamArray, 0, (int)objStream.Length);  
                return streamArray;
            }
            // Null when no manifest resource has that exact name.
            return null;
        }

        public static Stream GetStreamResource(Assembly objAssembly, string sResourceID)
        {
            // The name must match the full manifest name, usually the default namespace plus
            // folder path plus file name.
            return objAssembly.GetManifestResourceStream(sResourceID); 
        }

        
    }
}

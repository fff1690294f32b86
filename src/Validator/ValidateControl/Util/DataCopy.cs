/*
 * Deep-copies an object graph by writing it with DataContractSerializer into memory and reading it
 * back.
 */
using System.IO;
using System.Runtime.Serialization;

namespace lanvaRen.Validator.ValidateControl.Util
{
    public static class DataCopy
    {
        /// <summary>
        /// src参照を切り離す。XmlCollectionDto等をディープコピーするときに使う。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="src"></param>
        /// <returns></returns>
        public static T DeepCopy<T>(this T src)
        {
            using (var memoryStream = new MemoryStream())
            {
                // PreserveObjectReferences keeps an object referenced twice as one shared copy and
                // permits cycles; serialization uses the static type T.
                var serializer = new DataContractSerializer(typeof(T),
                    new DataContractSerializerSettings { PreserveObjectReferences = true });
                serializer.WriteObject(memoryStream, src);
                // Rewinds so reading starts at the beginning.
                memoryStream.Position = 0;
                return (T) serializer.ReadObject(memoryStream);
            }
        }
    }
}

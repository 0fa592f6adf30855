/*
 * JSON-serializable widget models marked ClassInterfaceType.None, each getting Serialize from
 * BaseSerializer. Widget stores its picture as a Base64 string, filled from a file, raw bytes, an
 * Image in a chosen format or an Icon. Unlike the helpers in Common, these let errors propagate
 * rather than returning empty values.
 */
using LanroVio.VeldaTia.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace LanroVio.VeldaTia.Models
{

    [ClassInterface(ClassInterfaceType.None)]
    public class Widget:BaseSerializer<Widget>
    {
        public int tag { get; set; }
        public string name { get; set; }
        public string header { get; set; }
        public string description { get; set; }
        public string image { get; set; }
        public IList<WidgetSetting> settings { get; set; }
        public Widget()
        {
            // Starting with an empty list makes settings serialize as an empty array instead of
            // being omitted by the null-ignoring serializer.
            this.settings = new List<WidgetSetting>();
        }
        public void LoadImage(string imagePath)
        {
            // A missing file leaves image unchanged.
            if (File.Exists(imagePath))
                this.image = ImageToBase64(File.ReadAllBytes(imagePath));

        }
        public void LoadImage(byte[] imageBytes)
        {
            this.image = ImageToBase64(imageBytes);
        }
        public void LoadImage(Image _image, ImageFormat format)
        {
            this.image = ImageToBase64(_image, format);
        }
        public void LoadImage(Icon icon)
        {
            image = ImageToBase64(IconToBytes(icon));
        }

        public string ImageToBase64(Image image,ImageFormat format)
        {
            // The image is first encoded into memory in the given format, so the Base64 text holds
            // file-format bytes, not raw pixels.
            using (MemoryStream ms = new MemoryStream())
            {
                // Convert Image to byte[]
                image.Save(ms,format);
                byte[] imageBytes = ms.ToArray();
                return ImageToBase64(imageBytes);
            }
        }
        public string ImageToBase64(byte[] imageBytes)
        {
            string base64String = Convert.ToBase64String(imageBytes);
            return base64String;
        }
        public string ImageToBase64(string plainText)
        {
            // Encodes the UTF-8 bytes of the text, not image data, using the same Base64 step.
            byte[] imageBytes = Encoding.UTF8.GetBytes(plainText);
            return ImageToBase64(imageBytes);
        }
        public static byte[] IconToBytes(Icon icon)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                icon.Save(ms);
                return ms.ToArray();
            }
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public class WidgetConfigReq: BaseSerializer<WidgetConfigReq>
    {
        /// <summary>
        /// The lowercase property names appear in the JSON as written, since no naming settings are
        /// applied.
        /// </summary>
        public string type { get; set; }
        public string progid { get; set; }

        public int tag { get; set; }
        public WidgetConfigReq()
        {
           
        }
    }
    [ClassInterface(ClassInterfaceType.None)]    
    public class WidgetSetting:BaseSerializer<WidgetSetting>
    {
        public string name { get; set; }
        public string typ { get; set; }
        public string type { get; set; }
        public string value { get; set; }
        public WidgetSetting()
        {
         
        }
    }
}

using System.Drawing;

namespace EEG.Properties {
   /// <summary>
   /// The pictures of the connection state, shipped in the program. Their art is missing: each is
   /// a blank placeholder.
   /// </summary>
   internal static class Resources {
      static Bitmap image(string name) {
         return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("EEG.Resources." + name + ".png"));
      }
      internal static Bitmap connected { get { return image("connected"); } }
      internal static Bitmap connecting1 { get { return image("connecting1"); } }
      internal static Bitmap connecting2 { get { return image("connecting2"); } }
      internal static Bitmap connecting3 { get { return image("connecting3"); } }
      internal static Bitmap notConnected { get { return image("notConnected"); } }
   }
}

using System;

namespace WelvoNia
{
    /// <summary>
    /// A voting slide type offered by SlideCreation: its name, code, description and preview image.
    /// </summary>
    public class Slide
    {
        public string Name { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public string Image { get; set; }
    }
}

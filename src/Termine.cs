/*
 * Entity for a row of the Termines table: an id plus name, description and image name, each
 * property backed by a private field.
 */
using System.ComponentModel.DataAnnotations;

namespace DirectoryV02
{
    class Termine
    {
        public int id { get; set; }
        private string name;
        private string description;
        private string img;
        public string Name {
            get
            {
                return name;
            }
            set
            {
                this.name = value;
            }
        }
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                this.description = value;
            }
        }
        /// <summary>
        /// Tab reads this as a picture resource name, or "None" for no picture.
        /// </summary>
        public string Img
        {
            get
            {
                return img;
            }
            set
            {
                this.img = value;
            }
        }
        /// <summary>
        /// The parameterless constructor is needed by the queries that build rows; the other
        /// constructor sets the text fields and leaves id at 0.
        /// </summary>
        public Termine() { }
        public Termine(string name, string description, string img)
        {
            this.name = name;
            this.description = description;
            this.img = img;
        }
    }
}

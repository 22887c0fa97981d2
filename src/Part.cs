/*
 * Pairs a part id with a name and defines equality by id alone, so two parts with the same id but
 * different names are equal.
 */
using System;
using System.Windows.Forms;

namespace LS_Tool
{
    public class Part : IEquatable<Part>
    {
        private string name;
        private string id;
        
		public string PartName
        {
            get { return name; }
            set { name = value; } 
        }
		public string PartId
        {
            get { return id; }
            set { id = value; }
        }
        public override string ToString()
        {
            // Null fields concatenate as empty text; for example, id "A1" with name "Pump" gives
            // "ID: A1   Name: Pump".
            return "ID: " + PartId + "   Name: " + PartName;
        }
        /// <summary>
        /// Null and non-Part objects compare unequal; Part arguments go to the typed overload.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            Part objAsPart = obj as Part;
            if (objAsPart == null) return false;
            else return Equals(objAsPart);
        }
        public override int GetHashCode()
        {
            // The hash of the id, as Equals compares the id alone; a null id hashes to 0.
            return id == null ? 0 : id.GetHashCode();
        }
        public string GetPartId()
        {
            return PartId;
        }
		public string GetPartName()
        {
            return PartName;
        }
        public bool Equals(Part other)
        {
            if (other == null) return false;
            // Uses an ordinal, case-sensitive string comparison and requires this PartId to be
            // non-null.
            return (this.PartId.Equals(other.PartId));
        }
    }

}

/*
 * Grouped email responses: a category array and one Group per response type.
 */
namespace Torbero.Domain.Models.Crm
{
    public class GroupedEmailResponse
    {
        public string[] Categories { get; set; }

        public Group[] Data { get; set; }

        /// <summary>
        /// Holds a response type, its text as Name, and an int array of counts.
        /// </summary>
        public class Group
        {
            public ResponseType Type { get; set; }

            public string Name => Type.ToString();

            public int[] Counts { get; set; }
        }
    }
}

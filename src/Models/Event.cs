/*
 * Event row in the Events table; Id becomes its key by EF Core convention.
 */
namespace testweb.Models
{
    public class Event
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string ImageLink { get; set; }
    }
}

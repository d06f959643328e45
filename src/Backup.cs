/*
 * Model class carrying only an integer Id property, with no behaviour.
 */
namespace MyDayLife.Models
{
    public class Backup
    {
        public int Id { get; set; }
    }
}

/*
 * Lets the user drill down through a tree of comment entries and inserts the chosen leaf's value
 * into a Comments control. Entries holds the level being shown and starts at the control's top
 * level. Each selection either finishes the pick, skips a level that has only one child, or
 * replaces Entries with the children. Setting Entries also updates Title.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.ViewModels;

namespace FieldForce.Pages
{
    public class CommentsPage : MessageProcessorPage
    {
        public CommentsPage(MessageProcessorViewModel messageProcessorViewModel, Manager manager, Controls.Comments comments)
            : base(messageProcessorViewModel, manager)
        {
            Comments = comments;
            SelectEntryCommand = new DebounceRelayCommand<Comments.Entry>(SelectEntryAsync);
            Entries = Comments.Entries;
        }

        Controls.Comments Comments { get; }
        public ICommand SelectEntryCommand { get; }

        /// <summary>
        /// A leaf navigates back first and then inserts its value. An entry with one child is
        /// selected automatically by recursion: a chain A→B→C, with C a leaf, inserts C's value in
        /// one tap. With two or more children, the next level is shown.
        /// </summary>
        public async Task SelectEntryAsync(Comments.Entry entry)
        {
            if (entry.Entries.Length == 0)
            {
                await MessageProcessorViewModel.TryNavigateBackAsync();
                Comments.InsertComment(entry.Value);
            }
            else if (entry.Entries.Length == 1)
            {
                await SelectEntryAsync(entry.Entries.FirstOrDefault());
            }
            else
            {
                Entries = entry.Entries;
            }
        }

        private Comments.Entry[] _entries;
        public Comments.Entry[] Entries
        {
            get => _entries;
            set
            {
                SetProperty(ref _entries, value, nameof(Entries));
                // The title of the list comes from its first entry, so a null or empty list sets
                // Title to null.
                Title = Entries?.FirstOrDefault()?.Title;
            }
        }

        private string _title;
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value, nameof(Title));
        }

        public override Task<bool> TryNavigateBackAsync()
        {
            return Task.FromResult(true);
        }

        public override void OnNavigatedTo() { }
        public override void OnNavigatedAway(bool isDisposing) { }
    }
}

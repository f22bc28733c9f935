using Norrorio.App.Code.Controller;
using Xamarin.Forms;

namespace Norrorio.App.Models.ViewModels.Community
{
    /// <summary>
    /// One member in a list (follower rows, the local champ): Follow is whether the user follows
    /// the member, null where no follow button belongs (the user's own row, or the user has not
    /// joined the community). Value is a number shown with the member (the champ's participants).
    /// The lists reload after a follow, so the row itself never changes.
    /// </summary>
    public class UserFollowerViewModel
    {
        public UserFollowerViewModel(UserFollower Member, int Value = 0)
        {
            ID = Member.ID;
            Name = Member.Name;
            AvatarImageSource = AccountController.GetAvatar(Member.Avatar);
            Follow = Member.Follow;
            this.Value = Value;
        }

        public int ID { get; }
        public string Name { get; }
        public ImageSource AvatarImageSource { get; }
        public bool HasAvatar => AvatarImageSource != null;
        public int Value { get; }
        public bool? Follow { get; }
    }
}

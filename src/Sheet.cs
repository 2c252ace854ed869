/// <summary>
/// Keeps a list of channels and updates each one, in the order added, whenever Update is called.
/// </summary>
public class Sheet {
    public System.Collections.Generic.List<Channel> channels = new System.Collections.Generic.List<Channel>();
    public Sheet() {
    }
    public void Update() {
        foreach (Channel channel in channels) {
            channel.Update();
        }
    }
    /// <summary>
    /// Duplicates are not checked, so a channel added twice is updated twice per Update.
    /// </summary>
    public void addChannel(Channel ch) {
        channels.Add(ch);
    }
}

using System.Runtime.Serialization;

/// <summary>
/// System.Random can't be serialized on Mono, so the save keeps nothing of it and a loaded game
/// gets a new one.
/// </summary>
public class RandomSurrogate : ISerializationSurrogate
{
    public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
    {
    }

    public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
    {
        return new System.Random();
    }
}

/*
 * Builds a Sheet from a space-separated text asset. The first line supplies a tempo, then
 * "Channel" lines add channels with instruments and "On" lines add timed samples to an existing
 * channel. parseInstrument dispatches on the instrument name to addBeatBox or addSampler. Both
 * kinds of line build Samples from GameController.Instance.audioFXController, so that instance has
 * to exist when loading.
 */
using System.IO;
using UnityEngine;

public class SheetManager
{
    public Sheet sheet = new Sheet();

    public SheetManager() {
    }


	public void Awake () {
	}


    public void Update () {
        sheet.Update();
    }


    public void loadSheet(TextAsset asset) {
        Stream fileStream = new MemoryStream(asset.bytes);
        StreamReader sr = new StreamReader(fileStream);
        string line = null;
        // Only the fourth token of the header line is read, as the tempo.
        string[] tokens = sr.ReadLine().Split(' ');
        float BPM;
        float.TryParse(tokens[3], out BPM);
        // Doubling sets the time scale: header 120 gives 240, so tick 480 becomes a sample time of
        // 2.
        BPM *= 2;
        while((line = sr.ReadLine()) != null) {
            tokens = line.Split(' ');
            // Lines with fewer than two tokens are skipped.
            if(tokens.Length > 1) {
                if(tokens[0] == "Channel") {
                    string[] subTokens = tokens[1].Split('=');
                    float resetTime;
                    float.TryParse(subTokens[1], out resetTime);

                    Channel ch = new Channel();
                    // The reset time is stored negated.
                    ch.resetTime = -resetTime;
                    sheet.addChannel(ch);
                    subTokens = tokens[2].Split('=');
                    string instrumentName = subTokens[1];

                    // The whole token array is passed so the instrument can read its own key=value
                    // tokens from index 3 on.
                    parseInstrument(ch, instrumentName, tokens);
                }
                else if(tokens[1] == "On") {
                    float tick = 0;
                    float.TryParse(tokens[0], out tick);
                    string[] subTokens = tokens[2].Split('=');
                    int chNum = -1;
                    int.TryParse(subTokens[1], out chNum);
                    subTokens = tokens[3].Split('=');
                    string sampleName = subTokens[1];
                    // Channel numbers in the file count from 1, and note sample names get the
                    // "AudioFX_" prefix.
                    sheet.channels[chNum - 1].addSample(new Sample(tick / BPM, "AudioFX_" + sampleName, GameController.Instance.audioFXController));
                }
            }
        }
        sr.Close();
    }


    public void parseInstrument(Channel ch, string instrumentName, string[] tokens) {
        // Names other than BeatBox and Sampler add no instrument to the channel.
        if(instrumentName == "BeatBox") {
            string[] subTokens = tokens[3].Split('=');
            float len;
            float.TryParse(subTokens[1], out len);
            subTokens = tokens[4].Split('=');
            float deltaVolume;
            float.TryParse(subTokens[1], out deltaVolume);
            addBeatBox(ch, instrumentName, len, deltaVolume);
        }
        if(instrumentName == "Sampler") {
            string[] subTokens = tokens[3].Split('=');
            addSampler(ch, instrumentName, subTokens[1]);
        }
    }


    public void addBeatBox(Channel ch, string instrumentName, float _dur, float deltaVolume) {
        ch.addInstrument(new BeatBox(_dur, deltaVolume));
    }


    public void addSampler(Channel ch, string instrumentName, string sampleName) {
        // Unlike note samples, this name is used without a prefix and starts at time 0.
        Sample sample = new Sample(0, sampleName, GameController.Instance.audioFXController);
        ch.addInstrument(new Sampler(sample));
    }
}

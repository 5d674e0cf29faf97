/*
 * Picks a random reply line for a townsperson's reaction to a compliment, a flirt or a date
 * request, and records which townsperson answered. Each of the three public methods switches on
 * the exact name string and sets the shared curTownsfolk field to that character's index. It then
 * draws an int with UnityEngine.Random.Range and maps it to a fixed line, some built by
 * concatenating the results of N() or TN(). Every call overwrites curTownsfolk, so code that needs
 * the speaker's index must read it after the call and before the next one. GetDateText numbers its
 * characters differently from the other two methods.
 */
using UnityEngine;
using TMPro;

public partial class Dialogue : MonoBehaviour
{
    /// <summary>
    /// Returns one compliment reply for the given name and sets curTownsfolk as a side effect. The
    /// name must match a case label exactly, including case; any other string, or null, matches no
    /// label, leaving the initial reply and an index of 0.
    /// </summary>
    public string GetComplimentText(string name)
    {
		string reply="";
        // The reset to 0 comes before the switch so that a name with no case does not keep the
        // index left by an earlier call.
        curTownsfolk = 0;
        // Random.Range with int arguments excludes its upper bound, so Random.Range(0, cases)
        // yields 0, 1 or 2, each with probability one in three, and each maps to a listed case.
        int cases = 3;
        switch (name)
        {
            case "Willow":
                curTownsfolk = 1;
                // cases + 2 is 5, so the draw is 0 to 4. Each of Willow's five lines has a one in
                // five chance. Adding a sixth line means widening this range to cases + 3 as well
                // as adding the label.
                switch (Random.Range(0, cases + 2))
                {
                    case 0:
						reply="骗人，我今天的发型很难看啊！你人真好，"+N()+".";
						break;
                    case 1:
						reply="你真这么认为？我想我是相当得心应手的！";
						break;
					case 2:
						reply="噢，你是认真的？谢谢，"+N()+"!";
						break;
					case 3:
						reply="别说了，你会让我脸红的！";
						break;
					case 4:
						reply="噢，你是认真的？你也很好，"+N()+".";
						break;
					// The draws above stay within 0 to 4, so only a change to the range or the
					// case labels would route a value here.
					default:
						reply="*";
						break;
				}
				break;

            case "Dalton":
                curTownsfolk = 2;
                // Dalton uses the plain three-way range, 0 to 2, matching his three lines.
                switch (Random.Range(0, cases))
                {
                    case 0:
						reply="哇，你真的认为我是最酷的吗？！";
						break;
					case 1:
						reply="喔，谢谢！说实话，我只是想像你一样";
						break;
					case 2:
						reply="我敢肯定我是整个索伦里最棒的捕虫者！！！";
						break;
					default:
						reply="*";
						break;
				}
				break;
			case "Dudley":
				curTownsfolk = 3;
				switch (Random.Range(0, cases))
				{
					case 0:
						reply="我一直都知道你会成为一个好人。";
						break;
					case 1:
						reply="现在我都不怎么出门了，所以你的话真的让我有种与众不同的感觉。";
						break;
					case 2:
						reply="真的吗？你觉得我的帽子很漂亮？";
						break;
					default:
						reply="*";
						break;
				}
				break;
			case "Laura":
				curTownsfolk = 4;
				// Laura, like Willow, draws from 0 to 4 over five lines.
				switch (Random.Range(0, cases + 2))
				{
					case 0:
						reply="什么？你-你……觉得我很漂亮？";
						break;
					case 1:
						reply="谢 谢 ， "+N()+"！我今天真的需要你的夸奖。";
						break;
					case 2:
						reply="你喜欢我的眼镜？我在刀城买的，那座黄金之城！";
						break;
					case 3:
						reply="噢，你真是太好了，"+N()+"!";
						break;
					case 4:
						reply="谢谢，你今天看起来也很棒！";
						break;
					default:
						reply="*";
						break;
				}
				break;
			case "Bubsy":
				curTownsfolk = 5;
				// Bubsy's range is 0 to 2; the first line differs from the others by appending the
				// result of TN() instead of N().
				switch (Random.Range(0, cases))
				{
					case 0:
						reply="是的。我的眉毛确实是所有眉毛中最好的"+TN()+".";
						break;
					case 1:
						reply="我每天整理我的羽毛。这就是我这么漂亮的原因。";
						break;
					case 2:
						reply="嗯……你真是太好了。也许有一天我会赞美你的。";
						break;
					default:
						reply="*";
						break;
				}
				break;
			case "Ash":
				curTownsfolk = 6;
				// From Ash through Stranger every case returns the same text, so the draw changes
				// nothing in the output, though Random.Range is still called and advances Unity's
				// shared random sequence.
				switch (Random.Range(0, cases))
				{
					case 0:
						reply="谢谢夸奖！（临时文字）";
						break;
					case 1:
						reply="谢谢夸奖！（临时文字）";
						break;
					case 2:
						reply="谢谢夸奖！（临时文字）";
						break;
					default:
						reply="*";
						break;
				}
				break;
			case "Lilith":
				curTownsfolk = 7;
				switch (Random.Range(0, cases))
				{
					case 0:
						reply="谢谢夸奖！（临时文字）";
						break;
					case 1:
						reply="谢谢夸奖！（临时文字）";
						break;
					case 2:
						reply="谢谢夸奖！（临时文字）";
						break;
					default:
						reply="*";
						break;
				}
				break;
			case "Zana":
				curTownsfolk = 8;
				switch (Random.Range(0, cases))
				{
					case 0:
						reply="谢谢夸奖！（临时文字）";
						break;
					case 1:
						reply="谢谢夸奖！（临时文字）";
						break;
					case 2:
						reply="谢谢夸奖！（临时文字）";
						break;
					default:
						reply="*";
						break;
				}
				break;
			case "Terric":
				curTownsfolk = 9;
				switch (Random.Range(0, cases))
				{
					case 0:
						reply="谢谢夸奖！（临时文字）";
						break;
					case 1:
						reply="谢谢夸奖！（临时文字）";
						break;
					case 2:
						reply="谢谢夸奖！（临时文字）";
						break;
					default:
						reply="*";
						break;
				}
				break;
			case "Mel":
				curTownsfolk = 10;
				switch (Random.Range(0, cases))
				{
					case 0:
						reply="谢谢夸奖！（临时文字）";
						break;
					case 1:
						reply="谢谢夸奖！（临时文字）";
						break;
					case 2:
						reply="谢谢夸奖！（临时文字）";
						break;
					default:
						reply="*";
						break;
				}
				break;
			case "Maximilian":
				curTownsfolk = 11;
				switch (Random.Range(0, cases))
				{
					case 0:
						reply="谢谢夸奖！（临时文字）";
						break;
					case 1:
						reply="谢谢夸奖！（临时文字）";
						break;
					case 2:
						reply="谢谢夸奖！（临时文字）";
						break;
					default:
						reply="*";
						break;
				}
				break;
			case "Iris":
				curTownsfolk = 12;
				switch (Random.Range(0, cases))
				{
					case 0:
						reply="谢谢夸奖！（临时文字）";
						break;
					case 1:
						reply="谢谢夸奖！（临时文字）";
						break;
					case 2:
						reply="谢谢夸奖！（临时文字）";
						break;
					default:
						reply="*";
						break;
				}
				break;
			case "Stranger":
				// Stranger holds the highest index in this method, 13. The indices run from 1 for
				// Willow upward in the order of the case labels.
				curTownsfolk = 13;
				switch (Random.Range(0, cases))
				{
					case 0:
						reply="谢谢夸奖！（临时文字）";
						break;
					case 1:
						reply="谢谢夸奖！（临时文字）";
						break;
					case 2:
						reply="谢谢夸奖！（临时文字）";
						break;
					default:
						reply="*";
						break;
				}
				break;
			}

		// Only one inner case runs per call, so reply holds exactly one line, or its initial value
		// when no name matched.
		return reply;
	}

	/// <summary>
	/// Returns one flirt reply for the name and sets curTownsfolk using the same name-to-index
	/// mapping as GetComplimentText, Willow 1 through Stranger 13.
	/// </summary>
	public string GetFlirtText(string name)
	{
		string reply="";
		// cases is 5 here, so Random.Range(0, cases) yields 0 to 4, exactly the five labelled
		// cases, each with a one in five chance.
		int cases = 5;
		// Declaring cases before the reset makes no difference; curTownsfolk is still cleared
		// before any name is matched.
		curTownsfolk = 0;
		switch(name)
		{
			case "Willow":
				curTownsfolk = 1;
				switch (Random.Range(0, cases))
				{
					case 0:
						reply="哦……你是认真的？你今天特别好，"+N()+".";
						break;
					case 1:
						reply="是啊，我觉得你也很棒，"+N()+".";
						break;
					case 2:
						reply="我想我们有很多共同点，不是吗？";
						break;
					case 3:
						reply="我真的很喜欢和你在一起，"+N()+".";
						break;
					case 4:
						reply="天啊，现在我脸红了……我真的好尴尬！";
						break;
					default:
						reply="*";
						break;
				}
				break;

            // Dalton's five lines are chosen uniformly, as with Willow.
            case "Dalton":
                curTownsfolk = 2;
                switch (Random.Range(0, cases))
                {
                    case 0:
						reply="我不擅长这个！呃……呃……你今天看起来不错。";
						break;
					case 1:
						reply="噢，谢谢！你呃……今天味道不错。";
						break;
					case 2:
						reply="你是我在索伦第三喜欢的事！";
						break;
					case 3:
						reply="来啊道顿，说点情话！";
						break;
					case 4:
						reply="我……我不知道该说什么！你是认真的？";
						break;
					default:
						reply="*";
						break;
				}
				break;
			// From Dudley onward, except Mel, all five cases return identical text, so the chosen
			// number does not affect the reply.
			case "Dudley":
				curTownsfolk = 3;
				switch (Random.Range(0, cases))
				{
					case 0:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 1:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 2:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 3:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 4:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					default:
						reply="*";
						break;
				}
				break;
			case "Laura":
				curTownsfolk = 4;
				switch (Random.Range(0, cases))
				{
					case 0:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 1:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 2:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 3:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 4:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					default:
						reply="*";
						break;
				}
				break;
			case "Bubsy":
				curTownsfolk = 5;
				switch (Random.Range(0, cases))
				{
					case 0:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 1:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 2:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 3:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 4:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					default:
						reply="*";
						break;
				}
				break;
			case "Ash":
				curTownsfolk = 6;
				switch (Random.Range(0, cases))
				{
					case 0:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 1:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 2:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 3:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 4:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					default:
						reply="*";
						break;
				}
				break;
			case "Lilith":
				curTownsfolk = 7;
				switch (Random.Range(0, cases))
				{
					case 0:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 1:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 2:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 3:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 4:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					default:
						reply="*";
						break;
				}
				break;
			case "Zana":
				curTownsfolk = 8;
				switch (Random.Range(0, cases))
				{
					case 0:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 1:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 2:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 3:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 4:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					default:
						reply="*";
						break;
				}
				break;
			case "Terric":
				curTownsfolk = 9;
				switch (Random.Range(0, cases))
				{
					case 0:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 1:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 2:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 3:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 4:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					default:
						reply="*";
						break;
				}
				break;
			case "Mel":
				curTownsfolk = 10;
				// Mel uses the literal 6 instead of cases, so the draw is 0 to 5. Draws 0 to 4 hit
				// the labelled cases and a draw of 5 falls to default, giving "*" with probability
				// one in six.
				switch (Random.Range(0, 6))
				{
					case 0:
						reply="";
						break;
					case 1:
						reply="";
						break;
					case 2:
						reply="";
						break;
					case 3:
						reply="";
						break;
					case 4:
						reply="";
						break;
					default:
						reply="*";
						break;
				}
				break;
			case "Maximilian":
				curTownsfolk = 11;
				switch (Random.Range(0, cases))
				{
					case 0:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 1:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 2:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 3:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 4:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					default:
						reply="*";
						break;
				}
				break;
			case "Iris":
				curTownsfolk = 12;
				switch (Random.Range(0, cases))
				{
					case 0:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 1:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 2:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 3:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 4:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					default:
						reply="*";
						break;
				}
				break;
			case "Stranger":
				curTownsfolk = 13;
				switch (Random.Range(0, cases))
				{
					case 0:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 1:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 2:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 3:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					case 4:
						reply="你在跟我调情吗！？（临时文字）";
						break;
					default:
						reply="*";
						break;
				}
				break;
		}
		// As in the compliment method, an unmatched name returns the initial reply with
		// curTownsfolk left at 0.
		return reply;
	}

	/// <summary>
	/// Returns one date reply for the name and sets curTownsfolk. The name list and numbering here
	/// differ from the other two methods: Toby, Arpeggio and Otto appear, Stranger does not, and
	/// later names shift up.
	/// </summary>
	public string GetDateText(string name)
	{
		string reply="";
		// cases is 3 again, so the base range is 0 to 2, and individual characters widen it by
		// adding to cases.
		int cases = 3;
		curTownsfolk = 0;
		switch(name)
		{
			case "Willow":
				curTownsfolk = 1;
				// Willow draws 0 to 2 over three lines.
				switch (Random.Range(0, cases))
				{
					case 0:
						reply="你想去约会吗？我非常乐意！";
						break;
					case 1:
						reply="我当然会和你约会，"+N()+"!";
						break;
					case 2:
						reply="我们约个日子！只有你和我！";
						break;
					default:
						reply="*";
						break;
				}
				break;

			case "Dalton":
				curTownsfolk = 2;
				switch (Random.Range(0, cases))
				{
					case 0:
						reply="哇哦！约会听起来超级有趣！";
						break;
					case 1:
						reply="约会！？和你！？算我一个！";
						break;
					case 2:
						reply="不，谢谢，我不和最棒的人约会……";
						break;
					default:
						reply="*";
						break;
				}
				break;

			case "Dudley":
				curTownsfolk = 3;
				// cases + 2 gives 0 to 4, covering Dudley's five lines.
				switch (Random.Range(0, cases + 2))
				{
					case 0:
						reply="我一直都知道你会成为一个好人。";
						break;
					case 1:
						reply="现在我都不怎么出门了，所以你的话真的让我有种与众不同的感觉。";
						break;
					case 2:
						reply="真的吗？你觉得我的帽子很漂亮？";
						break;
					case 3:
						reply="谢 谢 ， "+N()+"。对我来说很有意义！";
						break;
					case 4:
						reply="嗯……我想就我的年龄来说，我看起来不错。谢谢，"+N()+".";
						break;
					default:
						reply="*";
						break;
				}
				break;

			case "Laura":
				curTownsfolk = 4;
				// Laura also draws 0 to 4 over five lines.
				switch (Random.Range(0, cases + 2))
				{
					case 0:
						reply="什么？你-你……觉得我很漂亮？";
						break;
					case 1:
						reply="谢 谢 ， "+N()+"！我今天真的需要你的夸奖。";
						break;
					case 2:
						reply="你喜欢我的眼镜？我在刀城买的，那座黄金之城！";
						break;
					case 3:
						reply="噢，你真是太好了，"+N()+"!";
						break;
					case 4:
						reply="谢谢，你今天看起来也很棒！";
						break;
					default:
						reply="*";
						break;
				}
				break;

			case "Bubsy":
				curTownsfolk = 5;
				// cases + 1 gives 0 to 3, one draw per line of Bubsy's four, each with a one in
				// four chance.
				switch (Random.Range(0, cases + 1))
				{
					case 0:
						reply="哇，我想我的眉毛真的很漂亮。谢谢！";
						break;
					case 1:
						reply="你是认真的！？你真是太好了，"+N()+".";
						break;
					case 2:
						reply="我每天整理我的羽毛。很高兴你注意到了！";
						break;
					case 3:
						reply="不，你是镇上最好的人！";
						break;
					default:
						reply="*";
						break;
				}
				break;
			case "Ash":
				curTownsfolk = 6;
				// From Ash onward each character draws 0 to 5 with the literal 6. Values 0 to 4
				// select the labelled cases, and 5 reaches default and returns "*", so "*" comes
				// back about one time in six.
				switch (Random.Range(0, 6))
				{
					case 0:
						reply="";
						break;
					case 1:
						reply="";
						break;
					case 2:
						reply="";
						break;
					case 3:
						reply="";
						break;
					case 4:
						reply="";
						break;
					default:
						reply="*";
						break;
				}
				break;
			case "Lilith":
				curTownsfolk = 7;
				switch (Random.Range(0, 6))
				{
					case 0:
						reply="";
						break;
					case 1:
						reply="";
						break;
					case 2:
						reply="";
						break;
					case 3:
						reply="";
						break;
					case 4:
						reply="";
						break;
					default:
						reply="*";
						break;
				}
				break;
			case "Zana":
				curTownsfolk = 8;
				switch (Random.Range(0, 6))
				{
					case 0:
						reply="";
						break;
					case 1:
						reply="";
						break;
					case 2:
						reply="";
						break;
					case 3:
						reply="";
						break;
					case 4:
						reply="";
						break;
					default:
						reply="*";
						break;
				}
				break;
			case "Terric":
				curTownsfolk = 9;
				switch (Random.Range(0, 6))
				{
					case 0:
						reply="";
						break;
					case 1:
						reply="";
						break;
					case 2:
						reply="";
						break;
					case 3:
						reply="";
						break;
					case 4:
						reply="";
						break;
					default:
						reply="*";
						break;
				}
				break;

			// Toby takes index 10 here, which is Mel's index in the compliment and flirt methods.
			case "Toby":
				curTownsfolk = 10;
				switch (Random.Range(0, 6))
				{
					case 0:
						reply="";
						break;
					case 1:
						reply="";
						break;
					case 2:
						reply="";
						break;
					case 3:
						reply="";
						break;
					case 4:
						reply="";
						break;
					default:
						reply="*";
						break;
				}
				break;
			case "Mel":
				// Mel is 11 in this method but 10 in the other two, so the same name yields
				// different curTownsfolk values depending on which method ran last.
				curTownsfolk = 11;
				switch (Random.Range(0, 6))
				{
					case 0:
						reply="";
						break;
					case 1:
						reply="";
						break;
					case 2:
						reply="";
						break;
					case 3:
						reply="";
						break;
					case 4:
						reply="";
						break;
					default:
						reply="*";
						break;
				}
				break;
			case "Arpeggio":
				// Arpeggio takes 12, the index Iris has in the other methods.
				curTownsfolk = 12;
				switch (Random.Range(0, 6))
				{
					case 0:
						reply="";
						break;
					case 1:
						reply="";
						break;
					case 2:
						reply="";
						break;
					case 3:
						reply="";
						break;
					case 4:
						reply="";
						break;
					default:
						reply="*";
						break;
				}
				break;

			case "Maximilian":
				// Maximilian is 13 here, the index the other methods give to Stranger.
				curTownsfolk = 13;
				switch (Random.Range(0, 6))
				{
					case 0:
						reply="";
						break;
					case 1:
						reply="";
						break;
					case 2:
						reply="";
						break;
					case 3:
						reply="";
						break;
					case 4:
						reply="";
						break;
					default:
						reply="*";
						break;
				}
				break;
			case "Iris":
				curTownsfolk = 14;
				switch (Random.Range(0, 6))
				{
					case 0:
						reply="";
						break;
					case 1:
						reply="";
						break;
					case 2:
						reply="";
						break;
					case 3:
						reply="";
						break;
					case 4:
						reply="";
						break;
					default:
						reply="*";
						break;
				}
				break;
			case "Otto":
				// Otto has the highest index this method assigns, 15, two above the highest index
				// set by the compliment and flirt methods.
				curTownsfolk = 15;
				switch (Random.Range(0, 6))
				{
					case 0:
						reply="";
						break;
					case 1:
						reply="";
						break;
					case 2:
						reply="";
						break;
					case 3:
						reply="";
						break;
					case 4:
						reply="";
						break;
					default:
						reply="*";
						break;
				}
				break;
		}
		// A name matched by the other methods but absent here, such as Stranger, falls through the
		// outer switch and returns the initial reply with curTownsfolk at 0.
		return reply;
	}
}

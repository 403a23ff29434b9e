/*
 * Holds the sight-word vocabulary as an enum and fifteen fixed level arrays that group it. It also
 * has helpers that turn a word into display text or into an audio clip loaded from Resources.
 * GetList is the main entry: it fetches a level array with GetListForLevel, then returns it as is,
 * trims it with Prune, or pads it with GenerateRandom using words from lower levels. MixUp and
 * CombineLists shuffle or merge lists by drawing random free slots, all through
 * UnityEngine.Random.
 */
using UnityEngine;
using System.Collections.Generic;

public class SightWords
{
    /// <summary>
    /// Members carry a _x suffix where the word is a C# keyword, and GetValue and GetSound map
    /// those back to the plain word. The members up to just follow the order of wordListZero
    /// through wordListFourteen, and the members from words onward appear in none of the level
    /// arrays. The first member, the, has the underlying value 0, so it is also default(Words).
    /// </summary>
    public enum Words
    {
        the,
        i,
        a,
        to,
		is_x,
        my,
        go,
        me,

        like,
        on,
		in_x,
        so,
        we,
        it,
        and,
        up,

        at,
        see,
        he,
        do_x,
        you,
        an,


 
        can,
        no,
        am,
        went,
        are,
		this_x,
			
        look,
        for_x,
        get,
        come,
		that,
		 
		play,
		was,
		had,
		they,
		will,
		too,
		 
		all,
        be,
		as_x,
		one,
		by,
		what,
		did,
		

        has,
        her,
        him,
        with,
        eat,
		if_x,
		but,
		
		
		made,
        or,
        not,
        said,
        out_x,
        now,

		of,
		put,
		ran,
		sat,
		read,
		boy,
		she,
		
		sit,
		then,
		his,
		more,
		us,
		yes,
		
		saw,
		girl,
		how,
		when,
		your,
		about,
		from,
		
		than,
		away,
		them,
		came,
		big,
		many,
		after,

		who,
		back,
		find,
		because,
		very,
		could,
		have,
		
		make,
		number,
		into,
		there,
		were,
		people,
		just,
		

		words,
		use,
		each,
		which,
		their,
		other,
		these,
		some,
		would,
		time,
		two,
		write,
		
		way,
		first,
		water,
		been,
		called,
		its,
		long_x,
		
		down,
		day,
		may,
		part,
		over,
		new_x,
		
		sound,
		take,
		only,
		little,
		work,
		know,
		place,
		years,
		
		live,
		give,
		most,
		thing,
		our,
		name,
		good,
		
		sentence,
		man,
		think,
		say,
		great,
		where,
		
		help,
		through,
		much,
		before,
		line,
		right,
		
		means,
		old,
		any,
		same,
		tell,
		following,
		
		want,
		show,
		also,
		around,
		farm,
		three,
		small,
		
		set,
		end,
		does,
		another,
		well,
		large,
		must,
		even,
		
		such,
		turn,
		here,
		why,
		asked,
		men,
		need,
		
		land,
		different,
		home,
		move,
		try_x,
		kind,
		hand,
		
		picture,
		again,
		change,
		off,
		spell,
		air,
		animals,
		
		house,
		point,
		page,
		letters,
		mother,
		answer,
		found,
		
		study,
		still,
		learn,
		should,
		world,
		high,
		every,
		
		near,
		add,
		food,
		berween,
		own,
		below,
		country,
		
		plants,
		last,
		school,
		father,
		keep,
		trees,
		never,
		
		started,
		city,
		earth,
		eyes,
		light,
		thought,
		head,

		under,
		story,
		left,
		dont,
		few,
		while_x,
		along,
		
		might,
		close,
		something,
		seemed,
		next,
		hard,
		open,
		
		example,
		beginning,
		life,
		always,
		those,
		both,
		paper
		
    }

    /// <summary>
    /// Get the string value for a given Words enum.  Mainly needed 
    /// because some are built-in keywords.
    /// </summary>
    /// <param name="word"></param>
    /// <returns></returns>
    public static string GetValue(Words word)
    {
        // Only the keyword-suffixed members and i need mapping, and i returns a capital I. Every
        // other member falls to the default branch, where ToString gives the member name, e.g.
        // Words.went becomes "went".
        switch (word)
        {
            case Words.as_x:
                return "as";
            case Words.do_x:
                return "do";
            case Words.for_x:
                return "for";
            case Words.i:
                return "I";
            case Words.if_x:
                return "if";
            case Words.in_x:
                return "in";
            case Words.is_x:
                return "is";
            case Words.long_x:
                return "long";
            case Words.new_x:
                return "new";
            case Words.out_x:
                return "out";
            case Words.this_x:
                return "this";
            case Words.try_x:
                return "try";
            case Words.while_x:
                return "while";
			default : 
				return word.ToString();
        }
    }

    /// <summary>
    /// Loads the clip named by a plain string and substitutes shared clips for some words: four
    /// loads for, too loads two, their loads there, and each loads silent. Any other string is used
    /// directly as the resource name, and Resources.Load gives null when no asset has that name.
    /// </summary>
    public static UnityEngine.AudioClip GetSound(string word)
    {
        switch (word)
        {
            case "four":
                return (AudioClip)Resources.Load("for");
            case "two":
                return (AudioClip)Resources.Load("two");
            case "too":
                return (AudioClip)Resources.Load("two");
            case "their":
                return (AudioClip)Resources.Load("there");
			case "each":
			return (AudioClip)Resources.Load("silent");
			default:
                return (AudioClip)Resources.Load(word);
        }
    }

    /// <summary>
    /// Unlike the string overload, this is an instance method, so callers need a SightWords object.
    /// Keyword members load the clip without the _x suffix. too loads to rather than two, their
    /// loads there, and both each and if_x load silent, while the rest load by member name.
    /// </summary>
    public UnityEngine.AudioClip GetSound(Words word)
    {
        switch (word)
        {
            case Words.each:
			return (AudioClip)Resources.Load("silent");
			case Words.do_x:
                return (AudioClip)Resources.Load("do");
            case Words.for_x:
                return (AudioClip)Resources.Load("for");
            case Words.if_x:
                return (AudioClip)Resources.Load("silent");
            case Words.in_x:
                return (AudioClip)Resources.Load("in");
            case Words.is_x:
                return (AudioClip)Resources.Load("is");
            case Words.out_x:
                return (AudioClip)Resources.Load("out");
            case Words.this_x:
                return (AudioClip)Resources.Load("this");
            case Words.long_x:
                return (AudioClip)Resources.Load("long");
            case Words.new_x:
                return (AudioClip)Resources.Load("new");
            case Words.try_x:
                return (AudioClip)Resources.Load("try");
            case Words.while_x:
                return (AudioClip)Resources.Load("while");
            case Words.too:
                return (AudioClip)Resources.Load("to");
            case Words.their:
                return (AudioClip)Resources.Load("there");
			default : 
				return (AudioClip)Resources.Load(word.ToString());
        }
    }

    /// <summary>
    /// Only a has its own resource name, letterA, and every other letter string is loaded under its
    /// own name.
    /// </summary>
    public static AudioClip GetLetterName(string letter)
    {
        switch (letter)
        {
            case "a":
                return (AudioClip)Resources.Load("letterA");
            default:
                return (AudioClip)Resources.Load(letter);
        }
    }

    /// <summary>
    /// The level lists are reached by index 0 to 14 through GetListForLevel and hold 5 to 8 words
    /// each. They are shared static arrays, and GetList can return one without copying, so writing
    /// into a returned array changes that level for every later caller.
    /// </summary>
    public static Words[] wordListZero = new Words[]
    {
        Words.the,
        Words.i,
        Words.a,
        Words.to,
		Words.is_x,
        Words.my,
        Words.go,
        Words.me
    };

    public static Words[] wordListOne = new Words[]
    {
        Words.like,
        Words.on,
		Words.in_x,
        Words.so,
        Words.we,
        Words.it,
        Words.and,
        Words.up,
    };

    public static Words[] wordListTwo = new Words[]
    {
        Words.at,
        Words.see,
        Words.he,
        Words.do_x,
        Words.you,
        Words.an,
    };

    public static Words[] wordListThree = new Words[]
    {
        Words.can,
        Words.no,
        Words.am,
        Words.went,
        Words.are,
		Words.this_x
    };

    public static Words[] wordListFour = new Words[]
    {
        Words.look,
        Words.for_x,
        Words.get,
        Words.come,
		Words.that
    };

    public static Words[] wordListFive = new Words[]
    {
        Words.play,
        Words.was,
        Words.had,
        Words.they,
        Words.will,
		Words.too
    };

    public static Words[] wordListSix = new Words[]
    {
        Words.all,
        Words.be,
		Words.as_x,
        Words.one,
        Words.by,
        Words.what,
        Words.did
    };

    public static Words[] wordListSeven = new Words[]
    {
        Words.has,
        Words.her,
        Words.him,
        Words.with,
        Words.eat,
		Words.if_x,
		Words.but
    };

    public static Words[] wordListEight = new Words[]
    {
        Words.made,
        Words.or,
        Words.not,
        Words.said,
        Words.out_x,
        Words.now,
    };

    public static Words[] wordListNine = new Words[]
    {
        Words.of,
        Words.put,
        Words.ran,
        Words.sat,
        Words.read,
        Words.boy,
        Words.she
    };

    public static Words[] wordListTen = new Words[]
    {
        Words.sit,
        Words.then,
        Words.his,
        Words.more,
        Words.us,
        Words.yes,
    };



    public static Words[] wordListEleven = new Words[]
    {
        Words.saw,
        Words.girl,
        Words.how,
        Words.when,
        Words.your,
        Words.about,
        Words.from,
    };

    public static Words[] wordListTwelve = new Words[]
    {
        Words.than,
        Words.away,
        Words.them,
        Words.came,
        Words.big,
        Words.many,
        Words.after,
    };

    public static Words[] wordListThirteen = new Words[]
    {
        Words.who,
        Words.back,
        Words.find,
        Words.because,
        Words.very,
        Words.could,
        Words.have,
    };

    public static Words[] wordListFourteen = new Words[]
    {
        Words.make,
        Words.number,
        Words.into,
        Words.there,
        Words.were,
        Words.people,
        Words.just,
    };

    /// <summary>
    /// Chooses by comparing the level's length with size. Level 2 holds six words: size 6 returns
    /// wordListTwo itself, and size 4 returns four distinct words picked at random by Prune. Size 8
    /// goes to GenerateRandom, which keeps all six and adds two drawn from levels 0 and 1.
    /// </summary>
    public static Words[] GetList(int level, int size)
    {
        Words[] list = GetListForLevel(level);

        if (list.Length == size)
            return list;
        else if (list.Length < size)
            return GenerateRandom(size, level);
        else if (list.Length > size)
            return Prune(size, list);
        else
            return null;
    }

    /// <summary>
    /// Picks size distinct entries in random order by drawing from a working copy and removing each
    /// pick, so no entry repeats and the input array stays unchanged. size must not exceed
    /// list.Length, since every draw needs an entry left in the copy.
    /// </summary>
    public static Words[] Prune(int size, Words[] list)
    {
        var pruned = new List<Words>(list);
        Words[] prunedList = new Words[size];

        for (int i = 0; i < size; i++)
        {
            // The integer overload of Random.Range excludes the upper bound, so index is always a
            // valid position in pruned.
            var index = Random.Range(0, pruned.Count);
            prunedList[i] = pruned[index];
            pruned.RemoveAt(index);
        }

        return prunedList;
    }

    /// <summary>
    /// Builds a list led by the words of level highestIncluded, in stored order and cut at size. It
    /// then fills the remaining slots with words drawn without repeats from every lower level. For
    /// example, size 10 at level 3 takes its six words, then four random picks from the 22 words of
    /// levels 0 to 2.
    /// </summary>
    public static Words[] GenerateRandom(int size, int highestIncluded)
    {
        Words[] wordList = new Words[size];
        List<Words> potentialWords = new List<Words>();

        var currentList = GetListForLevel(highestIncluded);
        int i = 0;
        for (; i < currentList.Length && i < size; i++)
        {
            wordList[i] = currentList[i];
        }

        // Pools levels 0 through highestIncluded - 1, so at level 0 the loop doesn't run and the
        // pool stays empty.
        for (int j = 0; j <= highestIncluded - 1; j++)
        {
            var currList = GetListForLevel(j);

            for (int k = 0; k < currList.Length; k++)
            {
                potentialWords.Add(currList[k]);
            }
        }

        // Stops when the pool runs out as well as when the list is full, and any slot still
        // unfilled keeps default(Words), which is Words.the.
        for (; potentialWords.Count > 0 && i < size; i++)
        {
            int index = Random.Range(0, potentialWords.Count);
            wordList[i] = potentialWords[index];
            potentialWords.RemoveAt(index);
        }


        return wordList;
    }

    /// <summary>
    /// Shuffles by placing each input word, in order, into a random empty slot of a new array,
    /// retrying the draw until it lands on a free one. There are exactly as many slots as words, so
    /// a free slot always exists. A null input gives a zero-length occupied array and a null
    /// result.
    /// </summary>
    public static Words[] MixUp(Words[] wordList)
    {
        Words[] ml = null;
        bool[] occupied = new bool[wordList != null ? wordList.Length : 0];
        for (int i = 0; i < occupied.Length; i++)
        {
            occupied[i] = false;
        }

        if (wordList != null)
        {
            ml = new Words[wordList.Length];

            for (int i = 0; i < ml.Length; i++)
            {
                int index = Random.Range(0, ml.Length);

                while (occupied[index])
                {
                    index = Random.Range(0, ml.Length);
                }

                ml[index] = wordList[i];
                occupied[index] = true;
            }
        }

        return ml;
    }

    /// <summary>
    /// Combine a short and a longer lists into a new list. Mix up the new list 
    /// so the items size, the size of the longer list, are in random positions.
    /// </summary>
    /// <param name="size">The target size of the combined list.</param>
    /// <param name="listOne">The first list to combine.</param>
    /// <param name="listTwo">The second list to combine.</param>
    /// <returns></returns>
    public static Words[] CombineLists(int size, Words[] listOne, Words[] listTwo)
    {
        // Places every listOne word in a random free slot first, then fills size - listOne.Length
        // slots with distinct listTwo words, each also put in a random free slot. The loops expect
        // size to be at least listOne.Length and the remainder to be no larger than
        // listTwo.Length, because each draw repeats until it finds a free slot or an unused entry.
        // For example, listOne of 3, listTwo of 8 and size 6 gives the 3 listOne words plus 3
        // random listTwo words, all scattered.
        Words[] randList = new Words[size];
        bool[] occupied = new bool[size];
        for (int i = 0; i < occupied.Length; i++)
        {
            occupied[i] = false;
        }


        for (int i = 0; i < listOne.Length; i++)
        {
            int index = Random.Range(0, randList.Length);

            while (occupied[index])
            {
                index = Random.Range(0, randList.Length);
            }

            randList[index] = listOne[i];
            occupied[index] = true;
        }

        // Marks which listTwo positions have been taken, so no listTwo position is chosen twice.
        bool[] used = new bool[listTwo.Length];

        int remaining = size - listOne.Length;
        for (int i = 0; i < remaining; i++)
        {
            int listTwoIndex = Random.Range(0, listTwo.Length);
            while (used[listTwoIndex])
                listTwoIndex = Random.Range(0, listTwo.Length);

            int randIndex = Random.Range(0, randList.Length);
            while (occupied[randIndex])
                randIndex = Random.Range(0, randList.Length);

            randList[randIndex] = listTwo[listTwoIndex];
            used[listTwoIndex] = true;
            occupied[randIndex] = true;
        }

        return randList;
    }

    /// <summary>
    /// Maps level numbers 0 to 14 to the static arrays, and any other value, negatives included,
    /// throws UnassignedReferenceException with the level in the message.
    /// </summary>
    public static Words[] GetListForLevel(int levelNum)
    {
        switch (levelNum)
        {
            case 0:
                return wordListZero;
            case 1:
                return wordListOne;
            case 2:
                return wordListTwo;
            case 3:
                return wordListThree;
            case 4:
                return wordListFour;
            case 5:
                return wordListFive;
            case 6:
                return wordListSix;
            case 7:
                return wordListSeven;
            case 8:
                return wordListEight;
            case 9:
                return wordListNine;
            case 10:
                return wordListTen;
            case 11:
                return wordListEleven;
            case 12:
                return wordListTwelve;
            case 13:
                return wordListThirteen;
            case 14:
                return wordListFourteen;
            default:
                throw new UnassignedReferenceException("Level not in range 0-14: " + levelNum);
        }
    }
  
}

/*
 * Maps object numbers in a byte buffer to their locations, then resolves references to them on
 * demand. Load finds the last offset table through a keyword near the end of the buffer and
 * follows its chain of sections, recording either a byte offset or a pair of containing stream
 * number and index for each number. If that fails or records nothing, RebuildXref rescans the
 * whole buffer for object headers instead. ReadEncryption then builds a cr decryptor from the
 * trailer, and cza parses, decrypts and caches objects lazily, unpacking each object stream once.
 * czg walks the node tree below the trailer's jv.vtr(41771) entry, pushing four attributes down to
 * its leaves.
 */
using System; 
using System.Collections.Generic; 

namespace com.solmevia.Office.cs 
{ 
  internal sealed class ct 
  { 
    /// <summary>
    /// Token kind that ReadXref and ReadXrefTable treat as a bare keyword; kind 0 is tested
    /// wherever a number is expected.
    /// </summary>
    private const cz KeywordToken = (cz)3; 

    private readonly byte[] data; 
    private readonly dq parser; 
    /// <summary>
    /// Object number to byte offset of its definition in data. Both table readers write a number
    /// only if neither map has it yet, so the first section read wins.
    /// </summary>
    private readonly Dictionary<int, int> offsets = new Dictionary<int, int>(); 
    /// <summary>
    /// Object number to a two-element array holding the containing stream's object number and the
    /// index inside that stream.
    /// </summary>
    private readonly Dictionary<int, int[]> compressed = new Dictionary<int, int[]>(); 
    /// <summary>
    /// Resolved values by object number. While an object is being resolved it holds dd.ddm, so a
    /// reference cycle ends there instead of recursing.
    /// </summary>
    private readonly Dictionary<int, dc> cache = new Dictionary<int, dc>(); 
    /// <summary>
    /// Parsed members of each object stream by stream number. A null result is stored too, so a
    /// stream that cannot be read is not parsed again.
    /// </summary>
    private readonly Dictionary<int, dc[]> objectStreams = new Dictionary<int, dc[]>(); 
    private dj trailer; 
    private cr decryptor; 
    /// <summary>
    /// Stays -1 when the trailer's entry is a direct value; objects with this number are never
    /// passed to the decryptor.
    /// </summary>
    private int encryptObjectNumber = -1; 
    private bool encrypted; 
    private bool decryptable; 
    /// <summary>
    /// wcy is set when the trailer has a non-dd entry under jv.vtr(41872); wcz is set only when
    /// cr.cxd also returned a decryptor.
    /// </summary>
    public bool wcy { get => encrypted; private set => encrypted = value; } 
    public bool wcz { get => decryptable; private set => decryptable = value; } 

    private ct(byte[] b) 
    { 
      this.data = b; 
      this.parser = new dq(b); 
    } 

    /// <summary>
    /// The constructor is private, so every instance is loaded before a caller can use it.
    /// </summary>
    public static ct cyp(byte[] b) 
    { 
      ct x = new ct(b); 
      x.Load(); 
      return x; 
    } 

    /// <summary>
    /// Any exception, or a result with no trailer or no entries, falls back to a full rescan.
    /// ReadEncryption runs last on both paths, so every object resolved during loading is read and
    /// cached undecrypted.
    /// </summary>
    private void Load() 
    { 
      bool loaded = false; 
      try 
      { 
        int start = FindXrefOffset(); 
        if (start >= 0) 
        { 
          ReadXref(start, new HashSet<int>()); 
          loaded = trailer != null && (offsets.Count > 0 || compressed.Count > 0); 
        } 
      } 
      catch 
      { 
        loaded = false; 
      } 
      if (!loaded) 
      { 
        RebuildXref(); 
      } 
      ReadEncryption(); 
    } 

    private void ReadEncryption() 
    { 
      if (trailer == null) 
      { 
        return; 
      } 
      dc encrypt = trailer.ddu(jv.vtr(41872)); 
      if (encrypt == null || encrypt is dd) 
      { 
        return; 
      } 
      wcy = true; 
      if (encrypt is dk) 
      { 
        encryptObjectNumber = ((dk)encrypt).ddw; 
      } 
      dj encryptDictionary = cza(encrypt) as dj; 
      if (encryptDictionary == null) 
      { 
        return; 
      } 
      byte[] id = null; 
      di ids = cza(trailer.ddu(jv.vtr(42650))) as di; 
      if (ids != null && ids.dds.Count > 0 && ids.dds[0] is dg) 
      { 
        id = ((dg)ids.dds[0]).ddq; 
      } 
      decryptor = cr.cxd(this, encryptDictionary, id); 
      wcz = (decryptor != null); 
    } 

    private int FindXrefOffset() 
    { 
      // Searches backwards, so the last occurrence of the keyword is used; the next token must be
      // a number (kind 0) or -1 is returned.
      int position = LastIndexOf(jv.vtr(41832)); 
      if (position < 0) 
      { 
        return -1; 
      } 
      da token = new db(data, position + jv.vtr(41832).Length).ddf(); 
      if (token.dct != 0) 
      { 
        return -1; 
      } 
      return (int)token.dcu; 
    } 

    /// <summary>
    /// The visited set stops loops in the chain of section offsets. A section either starts with
    /// the keyword from jv.vtr(41830) and is read as a table, or is parsed as an indirect object at
    /// that offset and read as a stream.
    /// </summary>
    private void ReadXref(int offset, HashSet<int> visited) 
    { 
      if (offset < 0 || offset >= data.Length) 
      { 
        return; 
      } 
      if (visited.Contains(offset)) 
      { 
        return; 
      } 
      visited.Add(offset); 
      db lexer = new db(data, offset); 
      // Position is taken before reading the token so that parser.des can reparse the object from
      // its start.
      int position = lexer.wdd; 
      da token = lexer.ddf(); 
      if (token.dct == KeywordToken && token.dcv == jv.vtr(41830)) 
      { 
        dj section = ReadXrefTable(lexer); 
        if (section == null) 
        { 
          return; 
        } 
        MergeTrailer(section); 
        // The stream pointer under jv.vtr(41849) is followed before the jv.vtr(41841) link, so
        // because entries are first-wins, its entries take precedence over those of older
        // sections.
        dc stream = section.ddu(jv.vtr(41849)); 
        if (stream is df) 
        { 
          ReadXref(((df)stream).wdf, visited); 
        } 
        dc previous = section.ddu(jv.vtr(41841)); 
        if (previous is df) 
        { 
          ReadXref(((df)previous).wdf, visited); 
        } 
        return; 
      } 
      dl xrefStream = parser.des(position) as dl; 
      if (xrefStream == null) 
      { 
        return; 
      } 
      ReadXrefStream(xrefStream); 
      MergeTrailer(xrefStream.ddy); 
      dc previousStream = xrefStream.ddy.ddu(jv.vtr(41841)); 
      if (previousStream is df) 
      { 
        ReadXref(((df)previousStream).wdf, visited); 
      } 
    } 

    /// <summary>
    /// Reads subsections of a first number and a count, each followed by count entries of three
    /// tokens: offset, an ignored middle token, and a keyword. For example, a header of 10 and 2
    /// covers objects 10 and 11. Reading stops at the keyword from jv.vtr(41844), whose following
    /// value is returned; any malformed token gives null.
    /// </summary>
    private dj ReadXrefTable(db lexer) 
    { 
      while (true) 
      { 
        int position = lexer.wdd; 
        da first = lexer.ddf(); 
        if (first.dct == KeywordToken && first.dcv == jv.vtr(41844)) 
        { 
          return new dq(data) 
          { 
            wdh = lexer.wdd 
          }.deu() as dj; 
        } 
        if (first.dct != 0) 
        { 
          lexer.wdd = position; 
          return null; 
        } 
        da count = lexer.ddf(); 
        if (count.dct != 0) 
        { 
          return null; 
        } 
        int firstNumber = (int)first.dcu; 
        int entries = (int)count.dcu; 
        for (int i = 0; i < entries; i++) 
        { 
          da entryOffset = lexer.ddf(); 
          lexer.ddf(); 
          da kind = lexer.ddf(); 
          if (entryOffset.dct != 0 || kind.dct != KeywordToken) 
          { 
            return null; 
          } 
          int number = firstNumber + i; 
          // Only entries whose keyword equals jv.vtr(41804) are recorded; other kinds are skipped.
          if (kind.dcv == jv.vtr(41804) && !offsets.ContainsKey(number) && !compressed.ContainsKey(number)) 
          { 
            offsets[number] = (int)entryOffset.dcu; 
          } 
        } 
      } 
    } 

    /// <summary>
    /// Each entry is three big-endian fields whose widths come from the array under jv.vtr(41794).
    /// With widths [1, 2, 1], the bytes 01 00 1F 00 give type 1 and offset 31. Type 2 records the
    /// stream number and index; any other type is ignored.
    /// </summary>
    private void ReadXrefStream(dl stream) 
    { 
      byte[] bytes = cu.czr(stream, new Func<dc, dc>(cza)); 
      dj dictionary = stream.ddy; 
      di widths = cza(dictionary.ddu(jv.vtr(41794))) as di; 
      if (widths == null || widths.dds.Count < 3) 
      { 
        return; 
      } 
      int typeWidth = ToInt(widths.dds[0]); 
      int secondWidth = ToInt(widths.dds[1]); 
      int thirdWidth = ToInt(widths.dds[2]); 
      int entryWidth = typeWidth + secondWidth + thirdWidth; 
      if (entryWidth <= 0) 
      { 
        return; 
      } 
      // Without an index array, one range from 0 covering the size value is used; an index array
      // is read as pairs of first number and count.
      int size = ToInt(cza(dictionary.ddu(jv.vtr(41792)))); 
      List<int[]> ranges = new List<int[]>(); 
      di index = cza(dictionary.ddu(jv.vtr(41819))) as di; 
      if (index != null) 
      { 
        for (int j = 0; j + 1 < index.dds.Count; j += 2) 
        { 
          ranges.Add(new int[] 
          { 
              ToInt(index.dds[j]), 
              ToInt(index.dds[j + 1]) 
          }); 
        } 
      } 
      else 
      { 
        ranges.Add(new int[] 
        { 
            0, 
            size 
        }); 
      } 
      int position = 0; 
      foreach (int[] range in ranges) 
      { 
        int firstNumber = range[0]; 
        int count = range[1]; 
        // Stops early when the decoded bytes run out, so a short stream drops its trailing entries
        // rather than throwing.
        for (int k = 0; k < count && position + entryWidth <= bytes.Length; k++) 
        { 
          // A zero-width type field defaults to type 1.
          long type = (typeWidth == 0) ? 1L : ReadNumber(bytes, position, typeWidth); 
          long second = ReadNumber(bytes, position + typeWidth, secondWidth); 
          long third = ReadNumber(bytes, position + typeWidth + secondWidth, thirdWidth); 
          position += entryWidth; 
          int number = firstNumber + k; 
          if (!offsets.ContainsKey(number) && !compressed.ContainsKey(number)) 
          { 
            if (type == 1L) 
            { 
              offsets[number] = (int)second; 
            } 
            else if (type == 2L) 
            { 
              compressed[number] = new int[] 
              { 
                (int)second, 
                (int)third 
              }; 
            } 
          } 
        } 
      } 
    } 

    /// <summary>
    /// Big-endian: the bytes 01 2C give 300, and a length of 0 gives 0.
    /// </summary>
    private static long ReadNumber(byte[] bytes, int offset, int length) 
    { 
      long value = 0L; 
      for (int i = 0; i < length; i++) 
      { 
        value = (value << 8 | (long)((ulong)bytes[offset + i])); 
      } 
      return value; 
    } 

    /// <summary>
    /// The first section becomes the trailer; later ones, which are older, only add keys it lacks,
    /// so the first value seen for a key wins.
    /// </summary>
    private void MergeTrailer(dj section) 
    { 
      if (section == null) 
      { 
        return; 
      } 
      if (trailer == null) 
      { 
        trailer = section; 
        return; 
      } 
      foreach (KeyValuePair<string, dc> entry in section.ddt) 
      { 
        if (!trailer.ddt.ContainsKey(entry.Key)) 
        { 
          trailer.ddt[entry.Key] = entry.Value; 
        } 
      } 
    } 

    /// <summary>
    /// For each match of jv.vtr(41821), or of jv.vtr(41808) once the first has no more matches,
    /// walks back over whitespace, generation digits, whitespace and number digits. For example,
    /// with a header of 12 and 0 before the match, object 12 is recorded at the offset of its first
    /// digit. Later matches overwrite earlier ones, so the last definition in the buffer wins.
    /// </summary>
    private void RebuildXref() 
    { 
      offsets.Clear(); 
      compressed.Clear(); 
      cache.Clear(); 
      int start = 0; 
      while (true) 
      { 
        int found = dq.dfd(data, jv.vtr(41821), start); 
        if (found < 0) 
        { 
          found = dq.dfd(data, jv.vtr(41808), start); 
        } 
        if (found < 0) 
        { 
          break; 
        } 
        int position = found; 
        while (position > 0 && IsWhitespace(data[position - 1])) 
        { 
          position--; 
        } 
        int generationEnd = position; 
        while (position > 0 && IsDigit(data[position - 1])) 
        { 
          position--; 
        } 
        int generationStart = position; 
        while (position > 0 && IsWhitespace(data[position - 1])) 
        { 
          position--; 
        } 
        int numberEnd = position; 
        while (position > 0 && IsDigit(data[position - 1])) 
        { 
          position--; 
        } 
        int numberStart = position; 
        if (numberEnd > numberStart && generationEnd > generationStart) 
        { 
          int number = ParseInt(numberStart, numberEnd); 
          offsets[number] = numberStart; 
        } 
        // Moves the search four bytes past the match so the same occurrence is not found again.
        start = found + 4; 
      } 
      int trailerPosition = LastIndexOf(jv.vtr(41844)); 
      if (trailerPosition >= 0) 
      { 
        dq reader = new dq(data); 
        reader.wdh = trailerPosition + jv.vtr(41844).Length; 
        trailer = (reader.deu() as dj); 
      } 
      // The parsed trailer is only kept if it has a jv.vtr(41771) entry; otherwise the objects are
      // searched for one to build a trailer from.
      if (trailer == null || trailer.ddu(jv.vtr(41771)) == null) 
      { 
        trailer = FindCatalogTrailer(); 
      } 
    } 

    /// <summary>
    /// Resolves each recorded object at generation 0 and takes the first dictionary, or stream
    /// dictionary, whose jv.vtr(24939) entry is a dh equal to jv.vtr(41774). The returned trailer
    /// refers to that object and keeps its jv.vtr(41872) entry. If none match, the existing
    /// trailer, possibly null, is returned.
    /// </summary>
    private dj FindCatalogTrailer() 
    { 
      foreach (KeyValuePair<int, int> entry in offsets) 
      { 
        dc value = cza(new dk(entry.Key, 0)); 
        dj dictionary = value as dj; 
        if (dictionary == null && value is dl) 
        { 
          dictionary = ((dl)value).ddy; 
        } 
        if (dictionary == null) 
        { 
          continue; 
        } 
        dh type = dictionary.ddu(jv.vtr(24939)) as dh; 
        if (type == null || type.ddr != jv.vtr(41774)) 
        { 
          continue; 
        } 
        dj result = new dj(); 
        result.ddt[jv.vtr(41771)] = new dk(entry.Key, 0); 
        if (dictionary.ddu(jv.vtr(41872)) != null) 
        { 
          result.ddt[jv.vtr(41872)] = dictionary.ddu(jv.vtr(41872)); 
        } 
        return result; 
      } 
      return trailer; 
    } 

    /// <summary>
    /// Values other than dk are returned unchanged. The cache is keyed by object number only, so
    /// the generation in the reference is ignored.
    /// </summary>
    public dc cza(dc b) 
    { 
      dk reference = b as dk; 
      if (reference == null) 
      { 
        return b; 
      } 
      int number = reference.ddw; 
      dc cached; 
      if (cache.TryGetValue(number, out cached)) 
      { 
        return cached; 
      } 
      cache[number] = dd.ddm; 
      dc result = dd.ddm; 
      int offset; 
      if (offsets.TryGetValue(number, out offset)) 
      { 
        int parsedNumber; 
        int generation; 
        result = parser.det(offset, out parsedNumber, out generation); 
        // Members of object streams are not decrypted here, because ReadObjectStream decrypts the
        // whole stream before parsing them.
        if (decryptor != null && number != encryptObjectNumber && result != null) 
        { 
          Decrypt(result, number, generation); 
        } 
      } 
      else 
      { 
        int[] location; 
        if (compressed.TryGetValue(number, out location)) 
        { 
          result = GetCompressedObject(location[0], location[1], number); 
        } 
      } 
      // Unknown numbers and failed parses both resolve to dd.ddm rather than null.
      if (result == null) 
      { 
        result = dd.ddm; 
      } 
      cache[number] = result; 
      return result; 
    } 

    private dc GetCompressedObject(int streamNumber, int index, int number) 
    { 
      dc[] objects; 
      if (!objectStreams.TryGetValue(streamNumber, out objects)) 
      { 
        objects = ReadObjectStream(streamNumber); 
        objectStreams[streamNumber] = objects; 
      } 
      if (objects != null && index >= 0 && index < objects.Length) 
      { 
        return objects[index]; 
      } 
      return dd.ddm; 
    } 

    /// <summary>
    /// Decrypts in place and recurses through nested values, using the number and generation of the
    /// containing object for every nested string. A stream gets its dictionary decrypted, then its
    /// data.
    /// </summary>
    private void Decrypt(dc value, int number, int generation) 
    { 
      dg text = value as dg; 
      if (text != null) 
      { 
        text.ddq = decryptor.cxk(text.ddq, number, generation); 
        return; 
      } 
      di array = value as di; 
      if (array != null) 
      { 
        foreach (dc item in array.dds) 
        { 
          this.Decrypt(item, number, generation); 
        } 
        return; 
      } 
      dj dictionary = value as dj; 
      if (dictionary != null) 
      { 
        foreach (dc item in dictionary.ddt.Values) 
        { 
          this.Decrypt(item, number, generation); 
        } 
        return; 
      } 
      dl stream = value as dl; 
      if (stream == null) 
      { 
        return; 
      } 
      this.Decrypt(stream.ddy, number, generation); 
      stream.ddz = decryptor.cxj(stream.ddz, number, generation); 
    } 

    /// <summary>
    /// The stream's raw data is decrypted before cu.czr decodes it, and its members are then parsed
    /// from the decoded bytes.
    /// </summary>
    private dc[] ReadObjectStream(int streamNumber) 
    { 
      int offset; 
      if (!offsets.TryGetValue(streamNumber, out offset)) 
      { 
        return null; 
      } 
      int parsedNumber; 
      int generation; 
      dl stream = parser.det(offset, out parsedNumber, out generation) as dl; 
      if (stream == null) 
      { 
        return null; 
      } 
      if (decryptor != null && streamNumber != encryptObjectNumber) 
      { 
        stream.ddz = decryptor.cxj(stream.ddz, streamNumber, generation); 
      } 
      int count = this.ToInt(cza(stream.ddy.ddu(jv.vtr(41766)))); 
      int first = this.ToInt(cza(stream.ddy.ddu(jv.vtr(41764)))); 
      byte[] bytes = cu.czr(stream, new Func<dc, dc>(this.cza)); 
      // Caps count at half the decoded length, which bounds the arrays allocated below.
      if (bytes == null || count < 0 || count > bytes.Length / 2) 
      { 
        return null; 
      } 
      int[] numbers = new int[count]; 
      int[] positions = new int[count]; 
      db lexer = new db(bytes, 0); 
      // The header holds pairs of object number and offset, where each offset is relative to the
      // first value; for example, first 20 and offset 5 parse a member at byte 25.
      for (int i = 0; i < count; i++) 
      { 
        da numberToken = lexer.ddf(); 
        da positionToken = lexer.ddf(); 
        if (numberToken.dct != 0 || positionToken.dct != 0) 
        { 
          return null; 
        } 
        numbers[i] = (int)numberToken.dcu; 
        positions[i] = (int)positionToken.dcu; 
      } 
      dc[] objects = new dc[count]; 
      for (int j = 0; j < count; j++) 
      { 
        dq reader = new dq(bytes); 
        reader.wdh = first + positions[j]; 
        objects[j] = reader.deu(); 
      } 
      return objects; 
    } 

    public dj wda => trailer; 

    /// <summary>
    /// Resolves the trailer's jv.vtr(41771) entry; null if there is no trailer or it is not a dj.
    /// </summary>
    public dj wdb 
    { 
      get 
      { 
        if (trailer == null) 
        { 
          return null; 
        } 
        return this.cza(trailer.ddu(jv.vtr(41771))) as dj; 
      } 
    } 

    /// <summary>
    /// Returns an empty list when either lookup fails; otherwise it collects leaves from the node
    /// under jv.vtr(27899).
    /// </summary>
    public List<dj> czg() 
    { 
      List<dj> list = new List<dj>(); 
      dj root = this.wdb; 
      if (root == null) 
      { 
        return list; 
      } 
      dj pages = this.cza(root.ddu(jv.vtr(27899))) as dj; 
      if (pages == null) 
      { 
        return list; 
      } 
      this.CollectPages(pages, new dj(), list, new HashSet<dj>(), 0); 
      return list; 
    } 

    /// <summary>
    /// Depth is capped at 50 and visited is matched by reference, so cycles and very deep trees
    /// stop quietly. Each node gets a copy of its parent's attributes, so siblings never see each
    /// other's values. A node without a kids array is a leaf and is filled in and added.
    /// </summary>
    private void CollectPages(dj node, dj inherited, List<dj> pages, HashSet<dj> visited, int depth) 
    { 
      if (node == null) 
      { 
        return; 
      } 
      if (depth > 50 || visited.Contains(node)) 
      { 
        return; 
      } 
      visited.Add(node); 
      dj attributes = ct.CopyDictionary(inherited); 
      this.InheritAttribute(node, attributes, jv.vtr(42634)); 
      this.InheritAttribute(node, attributes, jv.vtr(41790)); 
      this.InheritAttribute(node, attributes, jv.vtr(41781)); 
      this.InheritAttribute(node, attributes, jv.vtr(41741)); 
      this.cza(node.ddu(jv.vtr(24939))); 
      dc kids = this.cza(node.ddu(jv.vtr(41734))); 
      di kidsArray = kids as di; 
      if (kidsArray != null) 
      { 
        foreach (dc kid in kidsArray.dds) 
        { 
          dj child = this.cza(kid) as dj; 
          this.CollectPages(child, attributes, pages, visited, depth + 1); 
        } 
        return; 
      } 
      // Changes the leaf itself, filling only those of the four keys it lacks.
      this.ApplyInheritedAttribute(node, attributes, jv.vtr(42634)); 
      this.ApplyInheritedAttribute(node, attributes, jv.vtr(41790)); 
      this.ApplyInheritedAttribute(node, attributes, jv.vtr(41781)); 
      this.ApplyInheritedAttribute(node, attributes, jv.vtr(41741)); 
      pages.Add(node); 
    } 

    private static dj CopyDictionary(dj source) 
    { 
      dj copy = new dj(); 
      foreach (KeyValuePair<string, dc> entry in source.ddt) 
      { 
        copy.ddt[entry.Key] = entry.Value; 
      } 
      return copy; 
    } 

    private void InheritAttribute(dj node, dj attributes, string key) 
    { 
      // A node's own value replaces the inherited one unless it is a dd.
      dc value = node.ddu(key); 
      if (value != null && !(value is dd)) 
      { 
        attributes.ddt[key] = value; 
      } 
    } 

    private void ApplyInheritedAttribute(dj node, dj attributes, string key) 
    { 
      dc value = node.ddu(key); 
      // Values already present and not dd are kept.
      if (value != null && !(value is dd)) 
      { 
        return; 
      } 
      if (attributes.ddu(key) != null) 
      { 
        node.ddt[key] = attributes.ddu(key); 
      } 
    } 

    /// <summary>
    /// Resolves references first; anything that is not a df gives 0.
    /// </summary>
    private int ToInt(dc value) 
    { 
      dc resolved = this.cza(value); 
      df number = resolved as df; 
      if (number == null) 
      { 
        return 0; 
      } 
      return number.wdf; 
    } 

    /// <summary>
    /// Compares byte by byte from the end, casting each character to a byte; returns -1 if there is
    /// no match or the name is longer than the data.
    /// </summary>
    private int LastIndexOf(string name) 
    { 
      int i = data.Length - name.Length; 
      while (i >= 0) 
      { 
        bool flag = true; 
        int j = 0; 
        while (flag && j < name.Length) 
        { 
          flag = (data[i + j] == (byte)name[j]); 
          j++; 
        } 
        if (flag) 
        { 
          return i; 
        } 
        i--; 
      } 
      return -1; 
    } 

    private static bool IsWhitespace(byte value) 
    { 
      // Accepts bytes 0, 9, 10, 12, 13 and 32.
      return value == 0 || value == 9 || value == 10 || value == 12 || value == 13 || value == 32; 
    } 

    private static bool IsDigit(byte value) 
    { 
      return value >= 48 && value <= 57; 
    } 

    /// <summary>
    /// Reads ASCII digits as a decimal value; the digits 1, 2, 3 give 123.
    /// </summary>
    private int ParseInt(int start, int end) 
    { 
      int value = 0; 
      for (int i = start; i < end; i++) 
      { 
        value = value * 10 + (int)(this.data[i] - 48); 
      } 
      return value; 
    } 
  } 
} 

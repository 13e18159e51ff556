/*
 * Holds one parsed perforation: a header and an ordered list of blocks. Each header and group is
 * registered in a dictionary under a line id. Parse splits the text at ":::" and "((" markers,
 * adds the blocks in order, and hands out ids as it goes. The header gets id 1, and each block
 * header and group gets the next id in turn. CheckSyntax and CheckMissingInformation validate
 * every registered object. CheckSyntax then also applies the block rules. The three string methods
 * rebuild text from the header and blocks in different formats.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PerfoDataModel.Rules;

namespace PerfoDataModel
{
    public class Perforation
    {
        public PerforationHeader Header
        {
            get { return _header; }
        }
        internal List<Block> Blocks
        {
            get { return _blocks; }
        }

        /// <summary>
        /// Starts at 2 because id 1 is reserved for the header in SetHeader.
        /// </summary>
        private int _nextId = 2;
        private PerforationHeader _header = null;
        /// <summary>
        /// Maps line id to header or group; both validation methods walk this map, and every id the
        /// objects carry is a key here.
        /// </summary>
        private Dictionary<int, DomainObject> _objects = new Dictionary<int,DomainObject>();
        private List<Block> _blocks = new List<Block>();
        
        private Perforation() {
        }

        /// <summary>
        /// The header always takes id 1; a later call replaces the stored entry instead of adding a
        /// second key.
        /// </summary>
        private void SetHeader(PerforationHeader header)
        {
            _header = header;
            _header.LineId = 1;
            if (!_objects.ContainsKey(1))
                _objects.Add(1, header);
            else
                _objects[1] = header;
        }

        /// <summary>
        /// Ids are handed out in order: the block header first (if any), then each group. For
        /// example, the first block with a header and three groups gets ids 2, 3, 4 and 5, and the
        /// next block starts at 6. A block whose Header is null takes ids for its groups only.
        /// </summary>
        private void AddBlock(Block block)
        {
            _blocks.Add(block);
            if (block.Header != null)
            {
                block.Header.LineId = _nextId;
                // Dictionary.Add throws on a repeated key; _nextId only ever increases, so each
                // key here is new.
                _objects.Add(_nextId, block.Header);
                _nextId++;
            }
            foreach (Groups.Group g in block.Groups)
            {
                g.LineId = _nextId;
                _objects.Add(_nextId, g);
                _nextId++;
            }
        }

        /// <summary>
        /// Each block's text is followed by a line break from AppendLine, unlike ToOriginalString,
        /// which puts nothing between blocks.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(_header.ToString());
            sb.Append(Environment.NewLine);
            foreach (Block b in _blocks)
            {
                sb.AppendLine(b.ToString());
            }
            return sb.ToString();
        }

        public string ToOriginalString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(_header.ToOriginalString());
            sb.AppendLine();
            foreach (Block b in _blocks)
            {
                sb.Append(b.ToOriginalString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Uses the same header text as ToOriginalString, but each block is written with its own
        /// ToFileFormat.
        /// </summary>
        public string ToFileFormat()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(_header.ToOriginalString());
            sb.AppendLine();
            foreach (Block b in _blocks)
            {
                sb.Append(b.ToFileFormat());
            }
            return sb.ToString();
        }


        /// <summary>
        /// Runs in two stages. First each registered object is validated and AllTermsRule is
        /// applied. The remaining rules run only if that stage reported nothing, so at most the
        /// first stage's errors come back when something is already wrong.
        /// </summary>
        public List<PerfoError> CheckSyntax()
        {
            List<PerfoError> errors = new List<PerfoError>();

            // blocks
            foreach (DomainObject obj in _objects.Values)
            {
                PerfoError error = obj.Validate();
                if (error != null)
                    errors.Add(error);
            }

            // rules
            errors.AddRange((new AllTermsRule(this)).Validate());

            if (errors.Count > 0)
                return errors;

            errors.AddRange((new VVRule(this)).Validate());
            errors.AddRange((new CloudsRule(this)).Validate());
            errors.AddRange((new Block02Rules(this)).Validate());
            errors.AddRange((new Block02WWRules(this)).Validate());
            errors.AddRange((new Block03Rules(this)).Validate());
            errors.AddRange((new Block04Rules(this)).Validate());
            errors.AddRange((new Block05Rules(this)).Validate());
            errors.AddRange((new Block06Rules(this)).Validate());
            errors.AddRange((new Block20Rules(this)).Validate());
            errors.AddRange((new Block24Rules(this)).Validate());
            // The block 7 pressure rule runs only with a known latitude and a barometer height
            // above zero.
            if (Header.Latitude.HasValue && Header.BarometerHeight>0)
            {
                errors.AddRange((new Block07Rules(this, Header.BarometerHeight, Header.Latitude)).Validate());
            }
            errors.AddRange((new Block08Rules(this)).Validate());
            errors.AddRange((new Block09Rules(this)).Validate());
            errors.AddRange((new Block10Rules(this)).Validate());

            return errors;
        }

        /// <summary>
        /// Runs only the per-object validation pass of CheckSyntax, with no block rules.
        /// </summary>
        public List<PerfoError> CheckMissingInformation()
        {
            List<PerfoError> errors = new List<PerfoError>();

            // blocks
            foreach (DomainObject obj in _objects.Values)
            {
                PerfoError error = obj.Validate();
                if (error != null)
                {
                    errors.Add(error);
                }
            }

            return errors;
        }

        
        /// <summary>
        /// Throws unless both ":::" and "ЭЭЭ" are present. The text from ":::" to the first "((" is
        /// the header, and each "((" starts a block. The segment after the last "((" becomes
        /// the last block; its groups numbered 30 and above are moved into a block without a header.
        /// </summary>
        public static Perforation Parse(string text)
        {
            // Both start as empty blocks; lastBlock is replaced by the parsed final segment, and
            // otherBlock collects groups numbered 30 and above.
            Block lastBlock = new Block();
            Block otherBlock = new Block();
            Perforation perforation = new Perforation();

            int startIndex = text.IndexOf(":::");
            int endIndex = text.IndexOf("ЭЭЭ");
            if (startIndex < 0 || endIndex < 0)
                throw new ApplicationException("Данные не являются перфорацией.");
            // blockStart is the first "((". The header is the text between ":::" and that
            // position. The next marker is searched two characters later so the same "((" is not
            // found again.
            int blockStart = text.IndexOf("((");
            int blockEnd = text.IndexOf("((", blockStart + 2);
            perforation.SetHeader(PerforationHeader.Parse(text.Substring(startIndex, blockStart - startIndex).Trim()));
            // With a single "((" the loop below never runs, and the whole tail becomes lastBlock.
            if (blockEnd == -1)
                lastBlock = Block.Parse(text.Substring(blockStart, text.Length - blockStart).Trim());
            // Each pass parses the text from one "((" up to the next as a block. The last segment
            // runs to the end of the text, so anything after "ЭЭЭ" is part of it.
            while (blockEnd >= 0)
            {
                perforation.AddBlock(Block.Parse(text.Substring(blockStart, blockEnd - blockStart).Trim()));
                blockStart = blockEnd;
                blockEnd = text.IndexOf("((", blockStart + 2);
                if (blockEnd == -1)
                {
                    lastBlock = Block.Parse(text.Substring(blockStart, text.Length - blockStart).Trim());
                }
            }

            // After RemoveAt, the following group slides into index i; the i-- makes the loop
            // check that index again. For example, with groups numbered 25, 30 and 31, removing 30
            // at index 1 brings 31 to index 1, which is then checked too.
            for (int i = 0; i < lastBlock.Groups.Count; i++)
            {
                if (lastBlock.Groups[i].Number >= 30)
                {
                    otherBlock.Groups.Add(lastBlock.Groups[i]);
                    lastBlock.Groups.RemoveAt(i);
                    i--;
                }
            }
            // lastBlock is added before otherBlock, so the moved groups receive ids after all
            // other groups.
            perforation.AddBlock(lastBlock);
            perforation.AddBlock(otherBlock);
            // The header is validated here, but the result is not kept; it is checked again as
            // object 1 in CheckSyntax.
            perforation._header.Validate();
            return perforation;
        }

    }
}

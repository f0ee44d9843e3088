/*
 * Checks that the RadioButtonImage type converter turns "width, height, url" text into an image
 * and writes the same text back.
 */
using System;
using System.ComponentModel;
using System.Web.UI.WebControls;
using IXVIVEX.Web.Controls;
using Xunit;

namespace IXVIVEX.Tests.WebControls
{
    public class RadioButtonImageTests
    {
        [Fact]
        public void ConverterReadsAndWritesWidthHeightUrl()
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(RadioButtonImage));
            var image = (RadioButtonImage)converter.ConvertFrom("16px, 12px, radio.png");
            Assert.Equal(Unit.Pixel(16), image.Width);
            Assert.Equal(Unit.Pixel(12), image.Height);
            Assert.Equal("radio.png", image.ImageUrl);
            Assert.Equal("16px, 12px, radio.png", converter.ConvertToString(image));
            // Text with only two parts is refused with an ArgumentException that quotes the input.
            var error = Assert.Throws<ArgumentException>(() => converter.ConvertFrom("16px, radio.png"));
            Assert.Contains("'16px, radio.png'", error.Message);
        }
    }
}

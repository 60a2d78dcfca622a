namespace FFImageLoading { }
